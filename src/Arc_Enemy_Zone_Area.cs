/*
 * Runs one enemy zone. While it is active, each of four spawner kinds (bat, sentinel, swarm,
 * liche) counts down its own timer when its live count is under its cap, then reuses an idle
 * pooled enemy. Bats and liches appear at random inside the zone's square, and sentinels and
 * swarms at one of their preset points. Counts rise here on spawn and fall when
 * Arc_Enemy_Attributes reports a death through Enemy_Count_Update. UnlockEnemies_Check switches
 * spawners on by XP level, and an active zone reveals its citadel once.
 */
using UnityEngine;

public class Arc_Enemy_Zone_Area : MonoBehaviour
{
    private GameObject gameplayManagerObject;

    private Vector3 spawnArea_Location;
    /// <summary>
    /// Half the zone's x scale, used as its half-width for random spawn offsets.
    /// </summary>
    private float spawnArea_Scale;

    public bool is_EnemyZone_Active;

    private GameObject enemyObject;
    public GameObject[] enemyPrefabs;
    /// <summary>
    /// Snapshot of the objects tagged Enemy at Start. Enemies created later are never reused by
    /// this zone.
    /// </summary>
    private GameObject[] inGame_Enemies_Array;

    private GameObject enemySpawnEffectObject;
    public GameObject enemySpawnEffectPrefab;


    //bat spawner
    [Header("Bats")]
    public bool bat_Spawner_IsAvailable;
    /// <summary>
    /// A spawner runs only when both IsAvailable and isActive are true. isActive is what
    /// UnlockEnemies_Check switches on.
    /// </summary>
    public bool bat_Spawner_isActive;
    public int bat_XPLevel_Unlock;
    public int batCount_Max;
    /// <summary>
    /// The timers start at zero, so each kind spawns on its first eligible frame.
    /// </summary>
    private float bat_SpawnTimer_Current;
    public float bat_SpawnTimer_Reset;


    //sentinel spawner
    [Header("Sentinel")]
    public bool sentinel_Spawner_IsAvailable;
    public bool sentinel_Spawner_isActive;
    public int sentinel_XPLevel_Unlock;
    public int sentinelCount_Max;
    private float sentinel_SpawnTimer_Current;
    public float sentinel_SpawnTimer_Reset;
    public GameObject[] sentinel_SpawnPositions;


    //swarm spawner
    [Header("Swarm")]
    public bool swarm_Spawner_IsAvailable;
    public bool swarm_Spawner_isActive;
    public int swarm_XPLevel_Unlock;
    public int swarmCount_Max;
    private float swarm_SpawnTimer_Current;
    public float swarm_SpawnTimer_Reset;
    public GameObject[] swarm_SpawnPositions;


    //liche spawner
    [Header("Liche")]
    public bool liche_Spawner_IsAvailable;
    public bool liche_Spawner_isActive;
    public int liche_XPLevel_Unlock;
    public int licheCount_Max;
    private float liche_SpawnTimer_Current;
    public float liche_SpawnTimer_Reset;


    //Citadel stuff.
    [Header("Walls/Citadel")]
    public GameObject citadelObject;
    public bool isCitadelRevealed;


    /// <summary>
    /// Live counts per kind, indexed by EnemyType value: 0 bat, 1 sentinel, 2 swarm, 3 liche.
    /// </summary>
    private int[] enemyCounts = new int[4];




    private void Awake()
    {
        // The sprite is hidden at runtime. Only the transform's position and scale are used.
        this.gameObject.GetComponent<SpriteRenderer>().enabled = false;

        spawnArea_Location = this.transform.position;
        spawnArea_Scale = this.transform.localScale.x / 2f;
    }

    void Start()
    {
        gameplayManagerObject = GameObject.FindWithTag("Managers");

        // The pool is fixed here, so enemies instantiated after this Start are not found by
        // Spawn_Enemy.
        inGame_Enemies_Array = GameObject.FindGameObjectsWithTag("Enemy");
    }

    // Update is called once per frame
    void Update()
    {
        if (is_EnemyZone_Active)
        {
            //Bat Spawning Timer and Call
            if (bat_Spawner_IsAvailable && bat_Spawner_isActive && enemyCounts[0] < batCount_Max)
            {
                // The countdown only advances while the count is under the cap, so at the cap it
                // pauses at its current value.
                bat_SpawnTimer_Current = bat_SpawnTimer_Current - Time.deltaTime;
                if (bat_SpawnTimer_Current <= 0f)
                {
                    // Picks a random point within 75% of the half-width on each axis. For example,
                    // scale 8 gives half-width 4 and offsets within ±3.
                    Vector3 batSpawnPosition = spawnArea_Location + new Vector3(Random.Range(-spawnArea_Scale * 0.75f, spawnArea_Scale * 0.75f), Random.Range(-spawnArea_Scale * 0.75f, spawnArea_Scale * 0.75f), 0);
                    
                    // enemyPrefabs must follow the same order: 0 bat, 1 sentinel, 2 swarm, 3
                    // liche.
                    Spawn_Enemy(enemyPrefabs[0], batSpawnPosition);

                    // The timer is refilled even when no idle enemy was found, so a full pool just
                    // waits another period.
                    bat_SpawnTimer_Current = bat_SpawnTimer_Reset;
                }
            }

            //Sentinel Spawning Timer and Call
            if (sentinel_Spawner_IsAvailable && sentinel_Spawner_isActive && enemyCounts[1] < sentinelCount_Max)
            {
                sentinel_SpawnTimer_Current = sentinel_SpawnTimer_Current - Time.deltaTime;
                if (sentinel_SpawnTimer_Current <= 0f)
                {
                    // Integer Random.Range excludes the maximum, so any index from 0 to Length-1
                    // can be chosen. The array needs at least one point.
                    int chosenSpawnPosition = Random.Range(0, sentinel_SpawnPositions.Length);
                    Vector3 sentinelSpawnPosition = sentinel_SpawnPositions[chosenSpawnPosition].transform.position;
                    
                    Spawn_Enemy(enemyPrefabs[1], sentinelSpawnPosition);

                    sentinel_SpawnTimer_Current = sentinel_SpawnTimer_Reset;
                }
            }


            //Swarm Spawning Timer and Call
            if (swarm_Spawner_IsAvailable && swarm_Spawner_isActive && enemyCounts[2] < swarmCount_Max)
            {
                swarm_SpawnTimer_Current = swarm_SpawnTimer_Current - Time.deltaTime;
                if (swarm_SpawnTimer_Current <= 0f)
                {
                    int chosenSpawnPosition = Random.Range(0, swarm_SpawnPositions.Length);
                    Vector3 swarmSpawnPosition = swarm_SpawnPositions[chosenSpawnPosition].transform.position;

                    Spawn_Enemy(enemyPrefabs[2], swarmSpawnPosition);

                    swarm_SpawnTimer_Current = swarm_SpawnTimer_Reset;
                }
            }


            //Liche Spawning Timer and Call
            if (liche_Spawner_IsAvailable && liche_Spawner_isActive && enemyCounts[3] < licheCount_Max)
            {
                liche_SpawnTimer_Current = liche_SpawnTimer_Current - Time.deltaTime;
                if (liche_SpawnTimer_Current <= 0f)
                {
                    Vector3 licheSpawnPosition = spawnArea_Location + new Vector3(Random.Range(-spawnArea_Scale * 0.75f, spawnArea_Scale * 0.75f), Random.Range(-spawnArea_Scale * 0.75f, spawnArea_Scale * 0.75f), 0);

                    Spawn_Enemy(enemyPrefabs[3], licheSpawnPosition);

                    liche_SpawnTimer_Current = liche_SpawnTimer_Reset;
                }
            }


            //CITADEL!
            if (citadelObject != null && !isCitadelRevealed)
            {
                // Runs once, on the first frame the zone is active. A zone with no citadelObject
                // skips it.
                citadelObject.SetActive(true);
                isCitadelRevealed = true;
            }
        }
    }


    /// <summary>
    /// Reuses the first idle pooled enemy, neither active nor counting down to a spawn, whose sprite
    /// matches the prefab's, so each enemy type needs a distinct sprite. Only an enemy found is
    /// counted.
    /// </summary>
    private void Spawn_Enemy(GameObject enemyPrefab, Vector3 spawnPosition)
    {
        for (int i = 0; i < inGame_Enemies_Array.Length; i++)
        {
            if (inGame_Enemies_Array[i].GetComponent<SpriteRenderer>().sprite == enemyPrefab.GetComponent<SpriteRenderer>().sprite)
            {
                if (!inGame_Enemies_Array[i].GetComponent<Arc_Enemy_Attributes>().isEnemyActive && !inGame_Enemies_Array[i].GetComponent<Arc_Enemy_Attributes>().isSpawning)
                {
                    inGame_Enemies_Array[i].GetComponent<Arc_Enemy_Attributes>().Start_Spawn_Sequence(spawnPosition);
                    // Records this zone so that the enemy's death lowers this zone's count.
                    inGame_Enemies_Array[i].GetComponent<Arc_Enemy_Attributes>().parentSpawnArea = this.gameObject;
                    // Counted by the enemy's own enemyType rather than by the prefab index.
                    Enemy_Count_Update((int)inGame_Enemies_Array[i].GetComponent<Arc_Enemy_Attributes>().enemyType, 1);
                    break;
                }
            }
        }

        // The spawn effect is created even when no idle enemy was found.
        enemySpawnEffectObject = Instantiate(enemySpawnEffectPrefab, spawnPosition, Quaternion.identity);
    }

    /// <summary>
    /// No bounds or clamping: enemyToUpdate must be 0 to 3, and counts move by exactly totalChange.
    /// </summary>
    public void Enemy_Count_Update(int enemyToUpdate, int totalChange)
    {
        enemyCounts[enemyToUpdate] = enemyCounts[enemyToUpdate] + totalChange;
    }

    /// <summary>
    /// Only ever switches spawners on. The liche has no check here, so liche_Spawner_isActive keeps
    /// its Inspector value.
    /// </summary>
    public void UnlockEnemies_Check()
    {
        // For example, level 3 with unlocks of bat 1, sentinel 3 and swarm 5 turns on bats and
        // sentinels only.
        if (gameplayManagerObject.GetComponent<Arc_Gameplay_Manager>().player_XP_Level >= bat_XPLevel_Unlock)
        {
            bat_Spawner_isActive = true;
        }
        if (gameplayManagerObject.GetComponent<Arc_Gameplay_Manager>().player_XP_Level >= sentinel_XPLevel_Unlock)
        {
            sentinel_Spawner_isActive = true;
        }
        if (gameplayManagerObject.GetComponent<Arc_Gameplay_Manager>().player_XP_Level >= swarm_XPLevel_Unlock)
        {
            swarm_Spawner_isActive = true;
        }
        
    }
}
