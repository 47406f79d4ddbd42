/*
 * Creates a row of wall spawners at start, then runs timed batches that set wallSpawnTrigger on
 * randomly chosen spawners so each one activates a pooled wall. Batch size and interval are read
 * from ln_Gameplay_Manager, and nothing spawns unless gameState is "PlayerIsAlive". The element
 * names, sprites and colours that spawners use to dress walls are stored here.
 */
using UnityEngine;

public class ln_Wall_Spawn_Manager : MonoBehaviour {

    /// <summary>
    /// These are parallel arrays: entry i of the names, sprites and colours describes one element,
    /// so the three arrays must keep the same order and length.
    /// </summary>
    public string[] elementalNameArray;
    public Sprite[] elementalSpriteArray;
    public Color[] elementalColorArray;

    GameObject spawnerObject;
    public GameObject spawnerPrefab;
    float spawnerTimer;
    public int numberOfSpawners;
    int spawnerCounter;
    public float wallSpawnTimer;
    public float wallSpawnTimerModifier = 1;
    public float wallSpawnTimerReset;
    public float wallSpeed;

    float batch_WallSpawnTimer;
    int batch_WallSpawnCounter;

	void Start () {
        // The first batch waits one full interval. The interval is read again after each batch, so
        // a change on the gameplay manager takes effect from the next batch.
        batch_WallSpawnTimer = GameObject.FindWithTag("GameplayManager").GetComponent<ln_Gameplay_Manager>().batchDrop_WallSpawn_Timer_Current;

        spawnerTimer = 2;
        
        for (int i = 0; i < numberOfSpawners; i++)
        {
            // Spawners are placed right to left from x = 9 in 1.5-unit steps. With 5 spawners they
            // sit at 9, 7.5, 6, 4.5 and 3, and all share a respawn threshold 1.5 left of the last
            // one, here 1.5.
            spawnerObject = (GameObject)Instantiate(spawnerPrefab, new Vector3((9-(i*1.5f)), 6 , 0), Quaternion.identity);
            spawnerObject.GetComponent<ln_Wall_Spawner_Behaviour>().respawnTriggerPositionX = ((9 - (numberOfSpawners-1) * 1.5f) - 1.5f);
        }
	}
	
	void Update () {
        batch_WallSpawnTimer -= Time.deltaTime;

        // Once the timer has expired it is not reset until the batch completes, so SpawnWallBatch
        // runs every frame and fires one spawner per frame.
        if(batch_WallSpawnTimer <= 0)
        {
            SpawnWallBatch();
        }
	}

    void SpawnWallBatch()
    {
        if (GameObject.FindWithTag("GameplayManager").GetComponent<ln_Gameplay_Manager>().gameState == "PlayerIsAlive")
        {
            // At least one object tagged WallSpawner must exist, and the same spawner can be
            // picked on consecutive frames.
            if (batch_WallSpawnCounter < GameObject.FindWithTag("GameplayManager").GetComponent<ln_Gameplay_Manager>().batchDrop_WallSpawn_WallCount_Current)
            {
                GameObject[] spawnersArray;
                spawnersArray = GameObject.FindGameObjectsWithTag("WallSpawner");

                int randSpawnSelector;
                randSpawnSelector = Random.Range(0, spawnersArray.Length);

                spawnersArray[randSpawnSelector].GetComponent<ln_Wall_Spawner_Behaviour>().wallSpawnTrigger = true;

                batch_WallSpawnCounter++;
            }

            // This check comes after the increment, so the last wall and the timer reset happen in
            // the same frame. A count of 0 resets the timer at once without spawning anything.
            if (batch_WallSpawnCounter >= GameObject.FindWithTag("GameplayManager").GetComponent<ln_Gameplay_Manager>().batchDrop_WallSpawn_WallCount_Current)
            {
                batch_WallSpawnCounter = 0;
                batch_WallSpawnTimer = GameObject.FindWithTag("GameplayManager").GetComponent<ln_Gameplay_Manager>().batchDrop_WallSpawn_Timer_Current;
            }
        }
    }

    void SpawnWall()
    {
        if (GameObject.FindWithTag("GameplayManager").GetComponent<ln_Gameplay_Manager>().gameState == "PlayerIsAlive")
        {
            wallSpawnTimer -= Time.deltaTime * wallSpawnTimerModifier;
            if (wallSpawnTimer <= 0)
            {
                GameObject[] spawnersArray;
                spawnersArray = GameObject.FindGameObjectsWithTag("WallSpawner");

                int randSpawnSelector;
                randSpawnSelector = Random.Range(0, spawnersArray.Length);

                spawnersArray[randSpawnSelector].GetComponent<ln_Wall_Spawner_Behaviour>().wallSpawnTrigger = true;
                wallSpawnTimer = wallSpawnTimerReset;
            }
        }
    }

    /// <summary>
    /// Picks an index from 0 to 5 for every inactive pooled wall, so each element array needs at
    /// least six entries.
    /// </summary>
    void RandomiseWallPool()
    {
        GameObject[] wallObjects;
        wallObjects = GameObject.FindGameObjectsWithTag("wall");
        for(int i = 0; i < wallObjects.Length; i++)
        {
            if(wallObjects[i].GetComponent<ln_Wall_Behaviour>().wallStateActive == false)
            {
                int randomWallSelector = Random.Range(0, 6);

                wallObjects[i].GetComponent<SpriteRenderer>().sprite = elementalSpriteArray[randomWallSelector];

                wallObjects[i].name = elementalNameArray[randomWallSelector];

                wallObjects[i].GetComponent<ln_Wall_Behaviour>().wallColorReference = elementalColorArray[randomWallSelector];
            }
        }
    }
}
