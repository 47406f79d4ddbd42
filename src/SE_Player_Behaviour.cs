/*
 * Moves the player around a fixed centre at (0, 7, 0). Horizontal input spins it around the z
 * axis, and a jump pushes it outward along the radius by following an animation curve for a set
 * time. Movement is held between x = -8 and x = 8, and all of it stops once the gameplay manager
 * reports the player dead. Damage is forwarded to the gameplay manager and starts the health bar
 * flash.
 */
using UnityEngine;

public class SE_Player_Behaviour : MonoBehaviour
{
    GameObject managerObject;
    GameObject audioManagerObject;

    public GameObject healthBarUIObject;

    Vector3 targetPosition = new Vector3(0f, 7f, 0f);

    /// <summary>
    /// Orbit speed in degrees per second around the z axis. It is read from input after the
    /// rotation step, so each frame turns by the previous frame's input.
    /// </summary>
    private float playerMove_Speed_Current;
    public float playerMove_Speed_Multiplier;

    /// <summary>
    /// Resting radius and the base of every frame's radius. A jump adds curve(t) × (targetRadiusMax
    /// − targetRadiusMin): a base of 5, a range of 2 and a curve value of 0.5 give a radius of 6.
    /// </summary>
    public float startRadius;
    private float currentRadius;
    public float targetRadiusMin;
    public float targetRadiusMax;

    public AnimationCurve playerAction_Curve_Jump;
    /// <summary>
    /// Maximum distance per second the player moves toward the curve's radius, so sharp curve
    /// changes are smoothed instead of snapped.
    /// </summary>
    public float playerJump_Speed_Current;
    /// <summary>
    /// Jump progress from 0 to 1. The curve is sampled with it every frame, even when no jump is
    /// running.
    /// </summary>
    private float playerAction_Timer = 0;
    private bool playerJump_Active = false;

    public float playerJump_Duration;

    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindWithTag("Managers");
        audioManagerObject = GameObject.FindWithTag("AudioManager");

        currentRadius = startRadius;
    }

    // Update is called once per frame
    void Update()
    {
        //Check game over
        if (managerObject.GetComponent<SE_Gameplay_Manager>().isPlayerAlive == true)
            {
            //Set target radius with curve
            currentRadius = startRadius + ((playerAction_Curve_Jump.Evaluate(playerAction_Timer)) * (targetRadiusMax - targetRadiusMin));

            //Rotate what this script is attached to.
            gameObject.transform.RotateAround(targetPosition, Vector3.forward, (playerMove_Speed_Current * Time.deltaTime));

            //Calculate the desired position at the current radius away.
            Vector3 desiredPosition = (gameObject.transform.position - targetPosition).normalized * (currentRadius) + targetPosition;

            //Move towards the target radius smoothly
            gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, desiredPosition, (Time.deltaTime * playerJump_Speed_Current));

            //Grab horizontal axis
            playerMove_Speed_Current = Input.GetAxis("Horizontal") * playerMove_Speed_Multiplier;

            //Lock boundaries
            if (gameObject.transform.position.x < -8.0f)
            {
                // Past either edge only speed that pushes further out is zeroed: a negative speed
                // beyond x = -8, a positive one beyond x = 8. The player can always move back
                // inward.
                if (playerMove_Speed_Current < 0f)
                {
                    playerMove_Speed_Current = 0.0f;
                }
            }

            if (gameObject.transform.position.x > 8.0f)
            {
                if (playerMove_Speed_Current > 0f)
                {
                    playerMove_Speed_Current = 0.0f;
                }
            }

            //Player jump
            if (Input.GetKeyDown("w"))
            {
                Debug.Log("jump");
                Trigger_Jump();
            }

            //Jump logic
            if (playerJump_Active == true)
            {
                // Progress grows by deltaTime / duration, so a duration of 0.5 runs the curve from
                // start to end in half a second.
                playerAction_Timer += Time.deltaTime / playerJump_Duration;

                //Reset action
                if (playerAction_Timer >= 1)
                {
                    // A finished jump returns to 0, so the curve is sampled at its start again.
                    playerAction_Timer = 0;
                    playerJump_Active = false;

                }
            }

        }
    }

    /// <summary>
    /// Passes the damage on and sets the health bar flash to full. SE_HealthUI_Flash lowers that
    /// value by one per second, so the flash fades over about a second.
    /// </summary>
    public void Inflict_Player_Damage(int healthDamage)
    {
        managerObject.GetComponent<SE_Gameplay_Manager>().Update_PlayerHealth(healthDamage);

        //Trigger Health UI
        healthBarUIObject.GetComponent<SE_HealthUI_Flash>().colourValue = 1.0f;
    }

    /// <summary>
    /// Pressing the key during a jump cancels it at once, with the timer back to 0 and the landing
    /// sound. Otherwise it starts a jump with the jump sound.
    /// </summary>
    private void Trigger_Jump()
    {
        if (playerJump_Active == true)
        {
            playerAction_Timer = 0;
            playerJump_Active = false;

            audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<SE_AudioList>().clipPlayerLand, false, 1f);
        }
        else if (playerJump_Active == false)
        {
            playerJump_Active = true;

            audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<SE_AudioList>().clipPlayerJump, false, 1f);
        }
    }

    public void KillPlayer()
    {
        Destroy(gameObject);
    }


}
