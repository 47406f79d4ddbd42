using UnityEngine;

/// <summary>
/// A pooled bonus that flies outward from its spawn point, and scores and grows the player segment
/// that touches it.
/// </summary>
public class TA_Bonus_Behaviour : MonoBehaviour
{
    // Variables for Bonus behaviour
    GameObject managerObject;
    GameObject audioObject;
    public bool isBonusActive;
    Vector3 initialPosition;
    public float bonus_MoveSpeed_Reset;
    float bonus_MoveSpeed;
    Vector3 bonus_MoveDirection;
    public float bonus_RotateSpeed;
    public int bonusValue;
    public float bonusSpawnDistance;

    // variables for Bonus collection effect
    GameObject bonusCollectionEffectObject;
    public GameObject bonusCollectionEffectPrefab;

    #region Main Methods
    /// <summary>
    /// The pool position is captured at start, and Reset_Bonus returns the bonus to it.
    /// </summary>
    void Start()
    {
        // Init plabels and commonly used references
        managerObject = GameObject.FindWithTag("Managers");
        audioObject = GameObject.FindWithTag("AudioManager");
        initialPosition = transform.position;
        // Speed varies by ±20% per flight. For example, a reset speed of 5 gives a speed between 4
        // and 6.
        bonus_MoveSpeed = bonus_MoveSpeed_Reset * Random.Range(0.8f, 1.2f);
    }

    /// <summary>
    /// Movement is along local up as it stands on the first active frame, which Spawn_Bonus points
    /// toward the centre, so the spin does not steer it. The bonus crosses the centre and is
    /// recycled on the far side.
    /// </summary>
    void Update()
    {
        // CYCLING THROUGH THE FOLLOWING ACTIONS ONLY IF THE BONUS IS ACTIVE
        if (isBonusActive)
        {
            // Move the Bonus in the spawn direction
            if (bonus_MoveDirection == Vector3.zero)
            {
                bonus_MoveDirection = transform.up;
            }
            transform.Translate(bonus_MoveDirection * Time.deltaTime * bonus_MoveSpeed, Space.World);
            
            // Rotate the Bonus for visual look
            transform.Rotate(0, 0, 1 * Time.deltaTime * bonus_RotateSpeed, Space.World);

            // Check to see if the bonus should be destroyed or not
            if (Vector3.Distance(transform.position, Vector3.zero) > bonusSpawnDistance)
            {
                // The bonus is recycled once it is farther from the origin than its spawn radius.
                Reset_Bonus();
            }
        }
    }
    
    /// <summary>
    /// Called when the bonus collides with a collider2D object
    /// </summary>
    /// <param name="collision"></param>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Only objects tagged Player collect the bonus, and the collider must carry
        // TA_Player_Behaviour.
        if (collision.gameObject.tag == "Player")
        {
            // Update score
            managerObject.GetComponent<TA_Gameplay_Manager>().Update_Scores(bonusValue);
            // Update player upgrade counter
            managerObject.GetComponent<TA_Gameplay_Manager>().Update_LevelUp_Counter();
            
            // Bonus collected, do things hereos (visual, audio effects)
            Collect_Bonus();

            // Increase player scale if collected from it
            collision.GetComponent<TA_Player_Behaviour>().IncreasePlayerScale();

            // play audio
            audioObject.GetComponent<AudioManager>().PlaySingle(audioObject.GetComponent<TA_AudioList>().clipBonusCollect);
            
            // Consecutive player collect check;
            managerObject.GetComponent<TA_Gameplay_Manager>().ConsecutivePlayerCheck(collision.GetComponent<TA_Player_Behaviour>().playerSegment_ID);
        }
    }

    /// <summary>
    /// Places the bonus and faces it toward the world origin. The isBonusActive flag also marks it
    /// as in use for the pool search.
    /// </summary>
    public void Spawn_Bonus(Vector3 spawnPos)
    {
        // Move the bonus to the spawn pos
        transform.position = spawnPos;
        
        // rotate the enemy so its front faces the screen centre
        transform.rotation = Quaternion.LookRotation(Vector3.forward, Vector3.zero - gameObject.transform.position);

        // Turn on the bonus
        isBonusActive = true;
    }

    /// <summary>
    /// The effect is spawned before the reset, so it appears at the point of collection rather than
    /// at the pool position.
    /// </summary>
    public void Collect_Bonus()
    {
        // Instantiate collection effect
        bonusCollectionEffectObject = Instantiate(bonusCollectionEffectPrefab, transform.position, Quaternion.identity);
        // This gets the bonus to reset position and other commands
        Reset_Bonus();
    }

    /// <summary>
    /// Parks the bonus and frees it for reuse. A new random speed is rolled for the next flight.
    /// </summary>
    public void Reset_Bonus()
    {
        // Return the bonus to its pool position and deactivate it
        transform.position = initialPosition;
        // While inactive, the bonus is skipped by Update and can be picked again by
        // TA_Bonus_Manager.
        isBonusActive = false;
        bonus_MoveDirection = Vector3.zero;
        // Randomise the move speed for the next spawn
        bonus_MoveSpeed = bonus_MoveSpeed_Reset * Random.Range(0.8f, 1.2f);
    }
    #endregion
}
