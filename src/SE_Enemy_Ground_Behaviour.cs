/*
 * Moves a ground obstacle clockwise around the point (0, 7, 0) while it is active and destroys it
 * once it rises above y = 8. When it touches the player, it spawns an explosion offset along its
 * right axis, plays the death sound, subtracts playerHealthImpactDamage from health and destroys
 * itself.
 */
using UnityEngine;

public class SE_Enemy_Ground_Behaviour : MonoBehaviour
{
    // object referencing
    private GameObject managerObject;
    private GameObject audioManagerObject;

    // enemy movement
    public bool isEnemyActive;
    private Vector3 initialPosition;
    public float enemyMove_Speed_Current;

    // obstacle explosion
    private GameObject obstacleExplosionObject;
    public GameObject obstacleExplosionPrefab;
    public float explosionOffset;

    // potential player health impact
    public int playerHealthImpactDamage;

    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindWithTag("Managers");
        audioManagerObject = GameObject.FindWithTag("AudioManager");
        initialPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (isEnemyActive == true)
        {
            // A negative angle about the forward axis turns it clockwise around the same centre
            // the ground spawner aims at, at enemyMove_Speed_Current degrees per second.
            transform.RotateAround(new Vector3(0, 7, 0), Vector3.forward, -enemyMove_Speed_Current * Time.deltaTime);

            // A height above 8 means it has swung more than one unit above the orbit centre at y =
            // 7.
            if (transform.position.y > 8)
            {
                Destroy_Ground_Enemy();
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            // The explosion appears explosionOffset units along the obstacle's right axis, not at
            // its pivot.
            obstacleExplosionObject = Instantiate(obstacleExplosionPrefab, transform.position + (transform.right * explosionOffset), Quaternion.identity);
            audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<SE_AudioList>().clipEnemyDeathExplosion, false, 1f);
            // Update_PlayerHealth subtracts its argument, so a positive value here lowers health.
            managerObject.GetComponent<SE_Gameplay_Manager>().Update_PlayerHealth(playerHealthImpactDamage);
            Destroy_Ground_Enemy();
        }
    }


    public void Destroy_Ground_Enemy()
    {
        Destroy(gameObject);
    }
}
