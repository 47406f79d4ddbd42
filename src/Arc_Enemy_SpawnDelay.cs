/*
 * A component with empty Unity callbacks and an EnemySpawnTrigger method that does nothing.
 */
using UnityEngine;

public class Arc_Enemy_SpawnDelay : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void EnemySpawnTrigger()
    {
    }
}
