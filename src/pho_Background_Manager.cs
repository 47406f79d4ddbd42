/*
 * Scrolls the background. It fills the view with scenery at start, then spawns scenery and clouds
 * at x = 10 on timers. Each spawned object gets a leftward speed, which pho_Background_Movement
 * applies.
 */
using UnityEngine;

public class pho_Background_Manager : MonoBehaviour {

    [Header("Islands")]
    public float backgroundElementsSpeed;

    public float scenerySpawnTimer_Reset;
    float scenerySpawnTimer_Current;

    GameObject sceneryObject;
    public GameObject[] sceneryPrefabArray;

    [Header("Clouds")]
    public float cloudElementsSpeed;
    float cloudSpawnTimer_Current;
    public AnimationCurve cloudSpawnTimer_Reset;

    GameObject cloudObject;
    public GameObject cloudPrefab;

    void Start () {
        // Places 20 pieces one unit apart, from x = -10 to 9. Later pieces are spaced
        // backgroundElementsSpeed × scenerySpawnTimer_Reset apart.
        for (int i = -10; i < 10; i++)
        {
            SpawnScenery(i);   
        }
	}
	
	void Update () {

        scenerySpawnTimer_Current -= Time.deltaTime;
        if(scenerySpawnTimer_Current <= 0)
        {
            SpawnScenery(10);

            scenerySpawnTimer_Current = scenerySpawnTimer_Reset;
        }

        cloudSpawnTimer_Current -= Time.deltaTime;
        if(cloudSpawnTimer_Current <= 0)
        {
            SpawnClouds();

            float curveStep = Random.Range(0f, 1f);
            // Each cloud delay is read from the curve at a random point in 0 to 1, so the shape of
            // the curve sets how the delays are spread.
            cloudSpawnTimer_Current = cloudSpawnTimer_Reset.Evaluate(curveStep);
        }
	
	}

    void SpawnScenery(float spawnPosX)
    {
        int random = Random.Range(0, sceneryPrefabArray.Length);

        sceneryObject = (GameObject)Instantiate(sceneryPrefabArray[random], new Vector3(spawnPosX, 0, 5), Quaternion.identity);

        sceneryObject.GetComponent<pho_Background_Movement>().scenery_MoveSpeed = backgroundElementsSpeed;
    }

    void SpawnClouds()
    {
        float posY = Random.Range(-3f, 3f);

        cloudObject = (GameObject)Instantiate(cloudPrefab, new Vector3(10, posY, 5), Quaternion.identity);

        // Clouds move at five times cloudElementsSpeed and appear at a random height between -3
        // and 3.
        cloudObject.GetComponent<pho_Background_Movement>().scenery_MoveSpeed = cloudElementsSpeed * 5;
    }
}
