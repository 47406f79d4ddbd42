/*
 * Drives one wall spawner, which drifts left each frame and wraps back to the right once it passes
 * respawnTriggerPositionX. When its wallSpawnTrigger is set and gameState is "PlayerIsAlive", it
 * takes the first inactive object tagged wall and dresses it with a random element from
 * ln_Wall_Spawn_Manager. It then moves that wall to its own position and activates it with speeds
 * from ln_Gameplay_Manager.
 */
using UnityEngine;

public class ln_Wall_Spawner_Behaviour : MonoBehaviour {

    public float wallSpawnerSpeed;
    public bool wallSpawnTrigger;
    public float respawnTriggerPositionX;

	void Start () {
	
	}
	
	void Update () {
        transform.Translate(new Vector3(-1, 0, 0) * Time.deltaTime * wallSpawnerSpeed);

        // The trigger is only consumed in the alive state; otherwise it stays set and fires on the
        // first alive frame.
        if (GameObject.FindWithTag("GameplayManager").GetComponent<ln_Gameplay_Manager>().gameState == "PlayerIsAlive")
        {
            if (wallSpawnTrigger == true)
            {
                GameObject[] wallObjects;
                wallObjects = GameObject.FindGameObjectsWithTag("wall");

                for (int i = 0; i < wallObjects.Length; i++)
                {
                    // Walls are pooled: only inactive ones are reused, and the loop stops at the
                    // first match, so one trigger activates at most one wall.
                    if (wallObjects[i].GetComponent<ln_Wall_Behaviour>().wallStateActive == false)
                    {

                        GameObject gameplayManagerObject;
                        gameplayManagerObject = GameObject.FindWithTag("GameplayManager");
                        GameObject wallSpawnManagerObject;
                        wallSpawnManagerObject = GameObject.FindWithTag("WallSpawnManager");

                        // The element range grows with gameLevel and is capped at the name array's
                        // length. Level 3 with 6 elements picks index 0 to 2, and level 9 picks 0
                        // to 5. Level 0 gives Random.Range(0, 0), which returns 0.
                        int randomWallSelectorMaxValue = gameplayManagerObject.GetComponent<ln_Gameplay_Manager>().gameLevel;

                        if (randomWallSelectorMaxValue > wallSpawnManagerObject.GetComponent<ln_Wall_Spawn_Manager>().elementalNameArray.Length)
                        {
                            randomWallSelectorMaxValue = wallSpawnManagerObject.GetComponent<ln_Wall_Spawn_Manager>().elementalNameArray.Length;
                        }
                        int randomWallSelector = Random.Range(0, randomWallSelectorMaxValue);

                        wallObjects[i].GetComponent<SpriteRenderer>().sprite = wallSpawnManagerObject.GetComponent<ln_Wall_Spawn_Manager>().elementalSpriteArray[randomWallSelector];

                        wallObjects[i].name = wallSpawnManagerObject.GetComponent<ln_Wall_Spawn_Manager>().elementalNameArray[randomWallSelector];

                        wallObjects[i].GetComponent<ln_Wall_Behaviour>().wallColorReference = wallSpawnManagerObject.GetComponent<ln_Wall_Spawn_Manager>().elementalColorArray[randomWallSelector];


                        wallObjects[i].transform.position = transform.position;

                        wallObjects[i].GetComponent<ln_Wall_Behaviour>().wallStateActive = true;

                        wallObjects[i].GetComponent<ln_Wall_Behaviour>().wallMoveSpeed = gameplayManagerObject.GetComponent<ln_Gameplay_Manager>().wallMoveSpeedCurrent;

                        wallObjects[i].GetComponent<Rigidbody2D>().gravityScale = gameplayManagerObject.GetComponent<ln_Gameplay_Manager>().wallMoveDropSpeedCurrent;

                        break;
                    }
                }

                // The flag is cleared even when no inactive wall was found, so that request is
                // dropped rather than retried.
                wallSpawnTrigger = false;
            }
        }

        if(transform.position.x < respawnTriggerPositionX)
        {
            Vector3 temporaryHolder;
            temporaryHolder = transform.position;
            // Jumps back by the row's length to the right edge, x = 9 (the first spawner's start)
            // less the overshoot, so the spawners keep their spacing.
            temporaryHolder.x += 9 - respawnTriggerPositionX;
            transform.position = temporaryHolder;
        }


    }
}
