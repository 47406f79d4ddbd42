using UnityEngine;

/// <summary>
/// Spawns one pooled bonus on a random lane every bonusSpawnTimer_Reset seconds.
/// </summary>
public class TA_Bonus_Manager : MonoBehaviour
{
    // Variables for bonus pool
    public int numberOfLanes;
    public float bonus_SpawnRadius;
    float bonusSpawnTimer_Current;
    public float bonusSpawnTimer_Reset;

    #region Main Methods
    /// <summary>
    /// The first spawn happens a full interval after start.
    /// </summary>
    void Start()
    {
        // init variables
        bonusSpawnTimer_Current = bonusSpawnTimer_Reset;
    }

    /// <summary>
    /// When every bonus tagged xp is already active, the interval passes with no spawn.
    /// </summary>
    void Update()
    {
        // Cycle through spawn operations
        bonusSpawnTimer_Current -= Time.deltaTime;
        // check if it is time to spawn new bonus
        if (bonusSpawnTimer_Current <= 0)
        {
            // spawn new bonus
            SpawnBonus();

            // reset timer
            bonusSpawnTimer_Current = bonusSpawnTimer_Reset;
        }
    }

    /// <summary>
    /// Activates the first inactive bonus on one of numberOfLanes evenly spaced points around a
    /// circle.
    /// </summary>
    void SpawnBonus()
    {
        // choose random bonus lane for this spawn
        float bonusLane_sel = Random.Range(0, numberOfLanes);

        // detecte Bonus objects
        GameObject[] bonusPoolObjects;
        // The tag search runs on every spawn, so bonuses must carry the xp tag and
        // TA_Bonus_Behaviour.
        bonusPoolObjects = GameObject.FindGameObjectsWithTag("xp");

        #region Cycle through ALL bonus object pool for INITIAL loop - assign to the correct lane
        // Only the first free bonus is used, because the loop stops with break.
        for (int i = 0; i < bonusPoolObjects.Length; i++)
        {
            // Cycling through ALL bonus objects - check NOT activated bonus object in thePool
            if (!bonusPoolObjects[i].GetComponent<TA_Bonus_Behaviour>().isBonusActive)
            {
                // Calculate position where to spawn the bonus object
                float angle_sel = (bonusLane_sel * Mathf.PI * 2) / numberOfLanes;
                // The position the enemy will be spawned at
                Vector3 pos_sel = new Vector3(Mathf.Cos(angle_sel), Mathf.Sin(angle_sel), 0) * bonus_SpawnRadius;

                // rotate the enemy so its front faces the screen centre
                Quaternion.LookRotation(Vector3.forward, Vector3.zero - pos_sel);

                // Call spawn method within the bonus behaviour script to spawn object
                bonusPoolObjects[i].GetComponent<TA_Bonus_Behaviour>().Spawn_Bonus(pos_sel);

                // Add some randomised initial rotation to the bonus objedt
                bonusPoolObjects[i].transform.Rotate(0, 0, Random.Range(-20, 20), Space.World);

                // Give the bonus access to the spawn distance as per the bonus manager's spawn distance
                bonusPoolObjects[i].GetComponent<TA_Bonus_Behaviour>().bonusSpawnDistance = bonus_SpawnRadius;

                // break the loop once a bonus is assigned the lane
                break;
            }
        }
        #endregion
    }

    #endregion
}
