/*
 * Spawns targets on a countdown. Each time the timer drops below zero, a target appears at x = 19
 * with a random y between -7 and 7, and the timer restarts from target_SpawnTimer_Reset.
 */
using UnityEngine;

public class sbd_TargetManager : MonoBehaviour
{
    /// <summary>
    /// Starts at 0, so the first target spawns on the first frame.
    /// </summary>
    float target_SpawnTimer_Current;
    public float target_SpawnTimer_Reset;

    GameObject target_Object;
    public GameObject target_Prefab_Base;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        target_SpawnTimer_Current -= Time.deltaTime;
        if (target_SpawnTimer_Current < 0) 
        {
            SpawnTarget();
        }
    }

    void SpawnTarget() 
    {
        Vector3 targetPosition = new Vector3(19, Random.Range(-7f, 7f), 0f);
        target_Object = Instantiate(target_Prefab_Base, targetPosition, Quaternion.identity);
        
        // A reset value of 0 or less spawns a target every frame.
        target_SpawnTimer_Current = target_SpawnTimer_Reset;
    }
}
