using UnityEngine;

/// <summary>
/// Spawns one pooled enemy on a random lane per interval and counts spawns for an achievement.
/// </summary>
public class TA_Enemy_Manager : MonoBehaviour
{
    // Variables for Enemy pool
    GameObject managerObject;
    public int numberOfLanes;
    public float enemy_SpawnRadius;
    float enemySpawnTimer_Current;
    public float enemySpawnTimer_Reset;

    #region Main methods
    void Start()
    {
        // Requires an object tagged Managers that has TA_Gameplay_Manager.
        managerObject = GameObject.FindWithTag("Managers");

        // init variables
        enemySpawnTimer_Current = enemySpawnTimer_Reset;
    }

    void Update()
    {
        // Cycle timer
        enemySpawnTimer_Current -= Time.deltaTime;

        // Is it time to spawn new enemy?
        if (enemySpawnTimer_Current <= 0)
        {
            // Spawn enemy in activation
            SpawnEnemy();

            // reset timer
            enemySpawnTimer_Current = enemySpawnTimer_Reset;
        }
    }

    private void SpawnEnemy()
    {
        // chose random enemy lane for this spawn
        float enemyLane_sel = Random.Range(0, numberOfLanes);

        // detect enemy pool objects
        GameObject[] enemyPoolObjects;
        // Enemies are found by the Enemy tag on each spawn.
        enemyPoolObjects = GameObject.FindGameObjectsWithTag("Enemy");

        #region Cycle through ALL pool objects for INITIAL lopp - assign to the correct lanes
        for (int i = 0; i < enemyPoolObjects.Length; i++)
        {
            // Cycling through ALL pool objects - check for NOT activated pool object!
            if (!enemyPoolObjects[i].GetComponent<TA_Enemy_Behaviour>().isEnemyActive)
            {
                // Calculate position where to spawn the enemy object
                float angle_sel = (enemyLane_sel * Mathf.PI * 2) / numberOfLanes;
                // The position the enemy will be spawned at
                Vector3 pos_sel = new Vector3(Mathf.Cos(angle_sel), Mathf.Sin(angle_sel), 0) * enemy_SpawnRadius;

                // rotate the enemy so its front faces the screen centre
                Quaternion.LookRotation(Vector3.forward, Vector3.zero - pos_sel);

                // Call spawn method within the enemy behaviour script to spawn object
                enemyPoolObjects[i].GetComponent<TA_Enemy_Behaviour>().Spawn_Enemy(pos_sel);

                // Add some randomised initial rotation to the enemy objedt
                enemyPoolObjects[i].transform.Rotate(0, 0, Random.Range(-20, 20), Space.World);

                // Give the enemy access to the spawn distance as per the enemy manager's spawn distance
                enemyPoolObjects[i].GetComponent<TA_Enemy_Behaviour>().enemySpawnDistance = enemy_SpawnRadius;

                // increase the number of enemies spawned so far in the game
                managerObject.GetComponent<TA_Gameplay_Manager>().enemySpawnCount++;

                // now break the loop

                break;
            }
        }
        #endregion

        // The check is for equality, so achievement 40 fires only on the 25th spawn, and only when
        // an object tagged SteamManager exists.
        if (managerObject.GetComponent<TA_Gameplay_Manager>().enemySpawnCount == 25 && GameObject.FindWithTag("SteamManager") != null)
        {
            gameObject.GetComponent<achievement_Manager>().Update_Achievements(40);
        }
    }
    #endregion
}
