/*
 * Moves the player's defender around the origin with the horizontal axis and fires pooled bullets
 * with left ctrl. Each shot adds 3 to the gameplay manager's charge bar, and shots are allowed
 * only while that manager's canPlayerFire is true. An attacker touching the defender calls
 * Destroy_Defender. That spawns an explosion, plays the death clip, marks the player dead and
 * removes this object.
 */
using UnityEngine;

public class Ven_Defender_Behaviour : MonoBehaviour
{
    private GameObject managerObject;
    private GameObject audioManagerObject;

    public float defender_RotateSpeed;
    private float defender_MoveDirection;
    public float defender_MoveAcceleration;

    private GameObject planetExplosionObject;
    public GameObject planetExplosionPrefab;

    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindWithTag("Managers");
        audioManagerObject = GameObject.FindWithTag("AudioManager");

    }

    // Update is called once per frame
    void Update()
    {
        // Re-read every frame, so the damping below never builds up across frames.
        defender_MoveDirection = Input.GetAxis("Horizontal");

        // Both branches nudge the value toward zero by acceleration·deltaTime; an axis of 0.5 with
        // acceleration 2 and a 0.02 s frame gives 0.46.
        if (defender_MoveDirection > 0)
        {
            defender_MoveDirection -= Time.deltaTime * defender_MoveAcceleration;
        }

        if (defender_MoveDirection < 0)
        {
            defender_MoveDirection += Time.deltaTime * defender_MoveAcceleration;
        }

        if (managerObject.GetComponent<Ven_Gameplay_Manager>().isPlayerAlive == true)
        {
            // RotateAround turns both position and facing, so the defender keeps its orientation
            // relative to the centre; negating the input makes positive (right) input turn
            // clockwise about +Z.
            transform.RotateAround(Vector3.zero, Vector3.forward, defender_RotateSpeed * Time.deltaTime * -defender_MoveDirection);
        }


        // GetKeyDown gives at most one shot per key press.
        if (Input.GetKeyDown("left ctrl") && managerObject.GetComponent<Ven_Gameplay_Manager>().canPlayerFire == true)
        {
            GameObject[] arrayOfBullets = GameObject.FindGameObjectsWithTag("defenderBullet");

            for (int i = 0;i < arrayOfBullets.Length;i++)
            {
                if (arrayOfBullets[i].GetComponent<Ven_Defender_Bullet_Behaviour>().isDefenderBulletActive == false)
                {
                    // The bullet copies the defender's pose and therefore flies outward along the
                    // defender's local up.
                    arrayOfBullets[i].GetComponent<Ven_Defender_Bullet_Behaviour>().SpawnBullet(transform.position, transform.rotation);

                    audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<Ven_AudioList>().clipDefenderShoot, false, 1.0f);
                    managerObject.GetComponent<Ven_Gameplay_Manager>().Update_ChargeBar(3);

                    // Leaving after the first free bullet fires exactly one; if every bullet is
                    // active, no sound plays and the charge bar is unchanged.
                    return;
                }
            }
        }
    }

    public void Destroy_Defender()
    {
        planetExplosionObject = Instantiate(planetExplosionPrefab, transform.position + new Vector3(0f,0f,-1f), Quaternion.identity);

        audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<Ven_AudioList>().clipDefenderDeath, false, 1.0f);
        // The gameplay manager reads this flag to stop its game clock and start its end-game
        // countdown.
        managerObject.GetComponent<Ven_Gameplay_Manager>().isPlayerAlive = false;
        Destroy(this.gameObject);
    }
}
