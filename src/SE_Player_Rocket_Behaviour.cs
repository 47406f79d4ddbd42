/*
 * A pooled player rocket. ActivateRocket places it and stores a target, and Update moves it
 * straight there. On arrival it starts the first idle pooled explosion at that spot, plays the
 * explosion sound and returns to its parking spot.
 */
using UnityEngine;

public class SE_Player_Rocket_Behaviour : MonoBehaviour
{
    GameObject managerObject;
    GameObject audioManagerObject;

    public bool isRocketActive;
    bool createExplosion = false;

    private Vector3 initialPosition;
    public Vector3 rocketTargetPosition;
    public float rocketMoveSpeed;

    GameObject explosionObject;
    public GameObject explosionPrefab;

    // Start is called before the first frame update
    void Start()
    {
        // The starting position doubles as the pool parking spot.
        initialPosition = gameObject.transform.position;

        managerObject = GameObject.FindWithTag("Managers");
        audioManagerObject = GameObject.FindWithTag("AudioManager");
        isRocketActive = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (isRocketActive == true)
        {
            //Move towards target
            gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, rocketTargetPosition, (Time.deltaTime * rocketMoveSpeed));

            //Reset rocket to pool, create explosion
            if (gameObject.transform.position == rocketTargetPosition)
            {
                // Vector3.MoveTowards lands exactly on the target once it is within one step,
                // which is what lets the equality check above match. Only the first explosion not
                // already playing is used. If all are busy, no explosion appears and no sound
                // plays, but the rocket still resets.
                GameObject[] explosionObject = GameObject.FindGameObjectsWithTag("explosion");

                for (int i = 0; i < explosionObject.Length; i++)
                {
                    if (explosionObject[i].GetComponent<SE_Player_Rocket_Explosion_Behaviour>().explosionActive == false)
                    {
                        explosionObject[i].GetComponent<SE_Player_Rocket_Explosion_Behaviour>().ActivateExplosion(gameObject.transform.position);

                        audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<SE_AudioList>().clipPlayerRocketExplode, false, 1f);
                        break;
                    }
                }

                ResetRocket();
            }
        }

    }

    /// <summary>
    /// LookRotation uses forward as the view axis, so the sprite's local up faces the target.
    /// </summary>
    public void ActivateRocket(Vector3 spawnLocation, Vector3 rocketTarget)
    {
        //Set rocket location
        gameObject.transform.position = spawnLocation;
        rocketTargetPosition = rocketTarget;

        //Orient rocket to target
        gameObject.transform.rotation = Quaternion.LookRotation(Vector3.forward, rocketTargetPosition - gameObject.transform.position);

        isRocketActive = true;
    }

    /// <summary>
    /// The flag is cleared first so Update ignores the rocket while it sits at its parking spot.
    /// </summary>
    public void ResetRocket()
    {
        isRocketActive = false;
        gameObject.transform.position = initialPosition;
    }
}
