/*
 * Runs one pooled defender bullet that, while active, moves along its local up axis from the pose
 * given to SpawnBullet. It returns to its start position once it is defenderBulletRange or more
 * from the origin, or when it hits an attacker. On a hit it resets that attacker and adds the
 * attacker's score value to the gameplay manager's score.
 */
using UnityEngine;

public class Ven_Defender_Bullet_Behaviour : MonoBehaviour
{
    private GameObject managerObject;

    public bool isDefenderBulletActive;
    private Vector3 initialPosition;

    public float defender_Bullet_MoveSpeed;
    public float defenderBulletRange;

    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindWithTag("Managers");

        initialPosition = transform.position;        
    }

    // Update is called once per frame
    void Update()
    {
        if (isDefenderBulletActive == true)
        {
            transform.Translate(new Vector3(0f,1f,0f) * Time.deltaTime * defender_Bullet_MoveSpeed);
        }

        // Distance is measured from the origin, not from where the bullet was fired; this check
        // runs whether or not the bullet is active.
        if (Vector3.Distance(Vector3.zero, transform.position) >= defenderBulletRange)
        {
            Reset_Defender_Bullet();
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Attacker")
        {
            collision.GetComponent<Ven_Attacker_Behaviour>().Reset_Attacker();

            // Adding to gameScore only raises the target; Ven_Gameplay_Manager counts the shown
            // score up to it one point at a time.
            managerObject.GetComponent<Ven_Gameplay_Manager>().gameScore += collision.GetComponent<Ven_Attacker_Behaviour>().attackerScoreValue;

            Reset_Defender_Bullet();
        }
    }

    public void SpawnBullet(Vector3 spawnPosition, Quaternion spawnRotation)
    {
        transform.position = spawnPosition;
        transform.rotation = spawnRotation;
        isDefenderBulletActive = true;
    }

    public void Reset_Defender_Bullet()
    {
        transform.position = initialPosition;
        isDefenderBulletActive = false;
    }
}
