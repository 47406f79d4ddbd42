/*
 * Spawns one copy of every ground prefab at the single spawn point, each turned so its up axis
 * points at (0, 7, 0), the centre that ground enemies orbit.
 */
using UnityEngine;

public class SE_Enemy_Wave_Ground_Attack : MonoBehaviour
{
    // GameObject spawning
    public GameObject enemyGround_SpawnPoint;
    private GameObject enemy_Ground_Object;
    public GameObject[] enemy_Ground_Prefabs;

    public void Trigger_GroundEnemy()
    {
        for (int i = 0; i < enemy_Ground_Prefabs.Length; i++)
        {
            enemy_Ground_Object = Instantiate(enemy_Ground_Prefabs[i], enemyGround_SpawnPoint.transform.position, Quaternion.identity);
            enemy_Ground_Object.transform.rotation = Quaternion.LookRotation(Vector3.forward, new Vector3(0, 7, 0) - (enemy_Ground_Object.transform.position));
        }
    }

    
}
