/*
 * While the enemy is active and float-about is switched on, this eases the object toward a random
 * point near its spawn position. It picks a new point each time a countdown runs out.
 */
using UnityEngine;

public class Arc_Bat_Behaviour : MonoBehaviour
{
    public bool isFloatAboutActive;

    private Vector3 targetPosition;

    public float newPositionTimerReset;
    private float newPositionTimer;

    public float floatAboutSpeed;
    public float floatAboutRange;

    void Start()
    {
        
    }

    void Update()
    {
        if (this.gameObject.GetComponent<Arc_Enemy_Attributes>().isEnemyActive)
        {
            if (isFloatAboutActive)
            {
                // Lerp by deltaTime times speed covers a fixed share of the remaining gap each
                // frame, so the motion slows as the target nears. For example, speed 2 at 60 fps
                // covers about 3.3% per frame.
                transform.position = Vector3.Lerp(transform.position, targetPosition, Time.deltaTime * floatAboutSpeed);

                newPositionTimer = newPositionTimer - Time.deltaTime;
                if (newPositionTimer <= 0)
                {
                    // The timer starts at zero, so the first active frame picks a target. The
                    // offset is up to floatAboutRange on x and y around spawnPosition, and z is
                    // kept.
                    targetPosition = this.gameObject.GetComponent<Arc_Enemy_Attributes>().spawnPosition + new Vector3(Random.Range(-floatAboutRange, floatAboutRange), Random.Range(-floatAboutRange, floatAboutRange), 0);
                    newPositionTimer = newPositionTimerReset;
                }
            }
        }
    }
}
