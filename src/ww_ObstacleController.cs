/*
 * Creates pools of 20 obstacles at x -50 and 20 spawn effects at x -60, one per y from 0 to 19,
 * and runs the obstacle cycle. While the player is alive, obstacleLoopTimer rises by 0.2 per
 * second; obstacles read it to animate. When it reaches 1, every obstacle is returned to the pool.
 * Then a random 2 to 5 obstacles are placed on the inner ring (radius 5, direction 1) and the same
 * number on the outer ring (radius 9, direction -1), and the timer restarts, so each later cycle
 * lasts 5 seconds.
 */
using UnityEngine;

public class ww_ObstacleController : MonoBehaviour
{

    GameObject obstacleObject;
    public GameObject obstaclePrefab;
    float obstacleOffset;
    float randomObstacleOffset;
    bool updateObstaclePositions;
    public float obstacleLoopTimer;
    int randomNumberOfObstacles;

    GameObject obstacleSpawnEffectObject;
    public GameObject obstacleSpawnEffectPrefab;

    // Start is called before the first frame update
    void Start()
    {
       
        for (int i = 0; i < 20; i++)
        {
            obstacleObject = Instantiate(obstaclePrefab, new Vector3(-50, i, 0), Quaternion.identity);
        }
        for (int i = 0; i < 20; i++)
        {
            obstacleSpawnEffectObject = Instantiate(obstacleSpawnEffectPrefab, new Vector3(-60, i, 0), Quaternion.identity);
        }
        // Starting at 0.4 makes the first spawn come after (1 - 0.4) / 0.2 = 3 seconds.
        obstacleLoopTimer = 0.4f;
    }

    // Update is called once per frame
    void Update()
    {
        if (gameObject.GetComponent<ww_Gameplay_Manager>().isPlayerAlive)
        {
            obstacleLoopTimer += Time.deltaTime * 0.2f;
            if (obstacleLoopTimer >= 1)
            {
                GameObject[] activeObstacles;
                activeObstacles = GameObject.FindGameObjectsWithTag("obstacle");
                foreach (GameObject o in activeObstacles)
                {
                    o.GetComponent<ww_ObstacleBehaviour>().Deactivate_Obstacle();
                }
              

                // A whole number from 0 to 359, shared by both rings in this cycle.
                randomObstacleOffset = Random.Range(0, 360);
                // The upper bound is excluded, so 2 to 5 obstacles per ring.
                randomNumberOfObstacles = Random.Range(2, 6);
                ObstacleSpawn(1, 5, randomNumberOfObstacles);
                ObstacleSpawn(-1, 9, randomNumberOfObstacles);
                obstacleLoopTimer = 0;
            }
        }
    }


    //Spawn Obstacles
    public void ObstacleSpawn(float spawnDirection, float radius, int numberOfObstacles)
    {
        for (int i = 0; i <= numberOfObstacles - 1; i++)
        {
            if (spawnDirection == -1)
            {
                // The outer ring adds one step of 2π/n, which is halved at the angle below. This
                // shifts it half a step from the inner ring, e.g. 45 degrees when n is 4.
                obstacleOffset = (360 * Mathf.Deg2Rad) / numberOfObstacles + randomObstacleOffset;
            }
            if (spawnDirection == 1)
            {
                obstacleOffset = 0 + randomObstacleOffset;
            }

            // Spaces n obstacles evenly around the circle. With n = 4, i = 1 on the inner ring,
            // the angle is π/2 plus half the random offset.
            float angle = i * Mathf.PI * 2f / numberOfObstacles + obstacleOffset / 2;
            Vector3 offSetAngle = new Vector3(Mathf.Cos(angle) * radius, Mathf.Sin(angle) * radius, 0);
            GameObject[] inactiveObstacles;
            inactiveObstacles = GameObject.FindGameObjectsWithTag("obstacle");
            foreach (GameObject o in inactiveObstacles)
            {
                {
                    // Uses the first inactive pooled obstacle found. If none is free, nothing is
                    // placed for this index.
                    if (o.GetComponent<ww_ObstacleBehaviour>().isObstacleActive == false)
                    {
                        //Setting up position, rotation and size of individual obstacle
                        o.GetComponent<ww_ObstacleBehaviour>().spawnPosition = offSetAngle;
                        o.transform.position = offSetAngle;
                        Vector3 difference = Vector3.zero - o.transform.position;
                        // Aims the obstacle's up axis at the centre and then turns it 90 degrees
                        // either way. This leaves the down axis pointing inward on the inner ring
                        // and outward on the outer ring, which is the axis the obstacle slides
                        // along.
                        float rotationZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg + 90 * spawnDirection;
                        Quaternion rotation = Quaternion.Euler(0, 0, rotationZ);
                        o.transform.rotation = rotation;
                        // Width is 1.5 on the inner ring and 2.5 on the outer ring; height is
                        // always 2.3.
                        o.transform.localScale = new Vector3(2 - 0.5f * spawnDirection, 2.3f, 1);
                        o.GetComponent<ww_ObstacleBehaviour>().isObstacleActive = true;

                        //Finding obstacle spawn effect
                        GameObject[] inactiveObstacleEffects;
                        inactiveObstacleEffects = GameObject.FindGameObjectsWithTag("obstacleeffect");
                        foreach (GameObject e in inactiveObstacleEffects)
                        {
                            if (e.GetComponent<ww_ObstacleSpawnEffectSprite>().isObstacleEffectActive == false)
                            {
                                // One unit behind the obstacle in z so the effect draws beneath
                                // it.
                                e.transform.position = offSetAngle + new Vector3(0, 0, 1);
                                e.transform.rotation = rotation;
                                // Shifts the effect one unit along the controller's up vector,
                                // read in the effect's own local axes.
                                e.transform.Translate(transform.up * -1, Space.Self);
                                e.GetComponent<ww_ObstacleSpawnEffectSprite>().isObstacleEffectActive = true;
                                break;
                            }
                        }
                        // Stops after one obstacle so each index activates exactly one.
                        break;
                    }
                }
            }
        }

    }
}
