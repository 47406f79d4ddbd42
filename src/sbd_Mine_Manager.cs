/*
 * Spawns mines on a countdown. Each time the timer drops below zero, a mine appears at x = -19
 * with a random y between -9 and 7, and the timer restarts from mine_SpawnTimer_Reset.
 */
using UnityEngine;

public class sbd_Mine_Manager : MonoBehaviour
{
    /// <summary>
    /// Starts at 0, so the first mine spawns on the first frame.
    /// </summary>
    float mine_SpawnTimer_Current;
    public float mine_SpawnTimer_Reset;

    GameObject mine_Object;
    public GameObject mine_Prefab_Base;

    Vector3 mine_SpawnPosition;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        mine_SpawnTimer_Current -= Time.deltaTime;
        if (mine_SpawnTimer_Current < 0) 
        {
            mine_SpawnPosition = new Vector3(-19, Random.Range(-9f, 7f), 0f);
            SpawnMine(mine_SpawnPosition);
        }
    }

    void SpawnMine(Vector3 minePosition) 
    {
        mine_Object = Instantiate(mine_Prefab_Base, minePosition, Quaternion.identity);
        
        // A reset value of 0 or less spawns a mine every frame.
        mine_SpawnTimer_Current = mine_SpawnTimer_Reset;
    }
}
