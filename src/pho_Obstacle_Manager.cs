/*
 * Spawns obstacles at x = 10 on a timer whose period is read from an AnimationCurve. The curve is
 * sampled by a value that grows from 0 toward 1 over about obstacleSpawnTimer_Multiplier seconds.
 * Each obstacle is given the shared move speed.
 */
using UnityEngine;

public class pho_Obstacle_Manager : MonoBehaviour
{
    public float obstacleElementsSpeed;
    private GameObject obstacleObject;
    public GameObject obstaclePrefab;

    //obstacle spawn times
    public AnimationCurve obstacleSpawnTimer_Curve;
    private float obstacleSpawnTimer_Value = 0f;
    public float obstacleSpawnTimer_Multiplier;
    private float obstacleSpawnTimer_Reset_Current;
    private float obstacleSpawnTimer_Current;

    // Start is called before the first frame update
    void Start()
    {
        // Only this first period is tripled; every later reset uses the unscaled curve value.
        obstacleSpawnTimer_Reset_Current = obstacleSpawnTimer_Curve.Evaluate(obstacleSpawnTimer_Value) * 3f;
        obstacleSpawnTimer_Current = obstacleSpawnTimer_Reset_Current;
    }

    // Update is called once per frame
    void Update()
    {
        obstacleSpawnTimer_Current -= Time.deltaTime;
        if (obstacleSpawnTimer_Current <= 0f)
        {
            SpawnObstacle();
            obstacleSpawnTimer_Current = obstacleSpawnTimer_Reset_Current;
        }
        if (obstacleSpawnTimer_Value < 1f)
        {
            // With a multiplier of 60, the value reaches 1 after about 60 seconds and then stops
            // growing, though it may end slightly above 1.
            obstacleSpawnTimer_Value += (Time.deltaTime / obstacleSpawnTimer_Multiplier);
        }        
        // A new period takes effect only at the next reset, not on the countdown already running.
        obstacleSpawnTimer_Reset_Current = obstacleSpawnTimer_Curve.Evaluate(obstacleSpawnTimer_Value);
    }

    private void SpawnObstacle()
    {
        // Truncating toward zero gives whole heights from -2 to 2, with 0 about twice as likely
        // because it covers the range from -1 to 1.
        float spawnObstacleHeight = (int)Random.Range(-3f, 3f);
        obstacleObject = Instantiate(obstaclePrefab, new Vector3(10, spawnObstacleHeight, 5f), Quaternion.identity);
        obstacleObject.GetComponent<pho_Obstacle_Behaviour>().obstacle_MoveSpeed = obstacleElementsSpeed;
    }
}
