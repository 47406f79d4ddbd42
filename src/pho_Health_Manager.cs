/*
 * Spawns a health pickup at x = 10 every healthSpawnTimer_Reset seconds, the first after 3 s, and
 * gives it healthElementsSpeed.
 */
using UnityEngine;

public class pho_Health_Manager : MonoBehaviour {

    public float healthSpawnTimer_Reset;
    float healthSpawnTimer_Current;

    public float healthElementsSpeed;

    GameObject healthObject;
    public GameObject healthPrefab;

	void Start () {
        healthSpawnTimer_Current = 3;
    }
	
	void Update () {
        healthSpawnTimer_Current -= Time.deltaTime;
        if(healthSpawnTimer_Current <= 0)
        {
            SpawnHealth();

            healthSpawnTimer_Current = healthSpawnTimer_Reset;
        }
	
	}

    void SpawnHealth()
    {
        // The cast truncates toward zero, so y is -1.5, -0.5, 0.5 or 1.5; for example, -1.7
        // becomes -1, then -0.5. A y of 0.5 is twice as likely as the others, because it covers
        // the whole range from -1 to 1.
        float posY = ((int)Random.Range(-3f, 2f) + 0.5f);

        healthObject = (GameObject)Instantiate(healthPrefab, new Vector3(10, posY, 0), Quaternion.identity);

        healthObject.GetComponent<pho_Health_Behaviour>().health_MoveSpeed = healthElementsSpeed;
    }
}
