using UnityEngine;

/// <summary>
/// A pooled enemy that flies across the centre, pulses in scale, and ends the game when it touches
/// the player.
/// </summary>
public class TA_Enemy_Behaviour : MonoBehaviour
{
    // Variables for Enemy Behaviour
    GameObject managerObject;
    GameObject audioObject;
    public bool isEnemyActive;
    Vector3 initialPosition;
    public float enemy_MoveSpeed_Reset;
    float enemy_MoveSpeed;
    public float enemySpawnDistance;
    public AnimationCurve enemyScale_Curve;
    float enemyScale_Timer_X;
    float enemyScale_Timer_Y;
    float enemyScale_Timer_Multiplier_X;
    float enemyScale_Timer_Multiplier_Y;
    float enemyScale_Value_X;
    float enemyScale_Value_Y;

    #region Main Methods
    /// <summary>
    /// Each enemy gets its own pulse-rate multiplier on each axis, from 0.8 to 1.2, so that the
    /// axes and enemies drift out of sync.
    /// </summary>
    void Start()
    {
        // Init labels
        managerObject = GameObject.FindWithTag("Managers");
        audioObject = GameObject.FindWithTag("AudioManager");
        initialPosition = transform.position;
        enemy_MoveSpeed = enemy_MoveSpeed_Reset * Random.Range(0.8f, 1.2f);
        // Init multipliers
        enemyScale_Timer_Multiplier_X = 1 + Random.Range(-0.2f, 0.2f);
        enemyScale_Timer_Multiplier_Y = 1 + Random.Range(-0.2f, 0.2f);
    }

    /// <summary>
    /// All movement, pulsing and the distance check run only while the enemy is active.
    /// </summary>
    void Update()
    {
        // CONTINUOUSLY called update methodsunless enemy is set to inActive
        if (isEnemyActive)
        {
            // Move the enemy in the spawn direction
            transform.Translate(new Vector3(0, 1, 0) * Time.deltaTime * enemy_MoveSpeed);

            // Make the enemy object scale in and out using animation curves
            // Secondary timer from X Axis
            enemyScale_Timer_X += Time.deltaTime * enemyScale_Timer_Multiplier_X;
            // The timer wraps back to 0 after passing 1, so the curve should be read over the
            // range 0 to 1.
            if (enemyScale_Timer_X > 1)
            {
                enemyScale_Timer_X = 0;
            }
            enemyScale_Value_X = enemyScale_Curve.Evaluate(enemyScale_Timer_X);
            // Secondary timer from Y Axis
            enemyScale_Timer_Y += Time.deltaTime * enemyScale_Timer_Multiplier_Y;
            if (enemyScale_Timer_Y > 1)
            {
                enemyScale_Timer_Y = 0;
            }
            enemyScale_Value_Y = enemyScale_Curve.Evaluate(enemyScale_Timer_Y);

            // X and Y scale come straight from the curve, so a curve value of 0 makes the enemy
            // invisible.
            transform.localScale = new Vector3(enemyScale_Value_X, enemyScale_Value_Y, 1);

            // Continuously check the distance between this object and the screen center
            if (Vector3.Distance(transform.position, Vector3.zero) > enemySpawnDistance)
            {
                // Reset the enemy object
                Reset_Enemy();
            }
        }
    }

    /// <summary>
    /// Touching any Player segment ends the run. Every segment is destroyed and the enemy is
    /// returned to the pool.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            Debug.Log("Game Over!!");
            // Game Over Procedure
            managerObject.GetComponent<TA_Gameplay_Manager>().isPlayerAlive = false;

            // Clear all player child objects from the parent object
            managerObject.GetComponent<TA_Gameplay_Manager>().Destroy_All_Player_Segments();

            // Play audio
            audioObject.GetComponent<AudioManager>().PlaySingle(audioObject.GetComponent<TA_AudioList>().clipPlayerDeathExplosion);

            // Reset enemy object
            Reset_Enemy();
        }
    }

    /// <summary>
    /// Spawning faces the enemy toward the origin, which sets its direction of travel.
    /// </summary>
    public void Spawn_Enemy(Vector3 spawnPos)
    {
        // Move the enemy to the spawnpos
        transform.position = spawnPos;
        
        // rotate the enemy so its front faces the screen centre
        transform.rotation = Quaternion.LookRotation(Vector3.forward, Vector3.zero - gameObject.transform.position);

        // At this point only turn the enemy to isActive
        isEnemyActive = true;
    }

    /// <summary>
    /// Parks the enemy, frees it for reuse, and rolls its next speed within ±20%.
    /// </summary>
    public void Reset_Enemy()
    {
        // Return the enemy to its pool position and deactivate it
        transform.position = initialPosition;
        isEnemyActive = false;
        enemy_MoveSpeed = enemy_MoveSpeed_Reset * Random.Range(0.8f, 1.2f);
    }
    #endregion
}
