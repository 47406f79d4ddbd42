/*
 * After a level-up, asks every zone in enemyZones_ObjectArray to recheck which spawners the
 * player's XP level now unlocks.
 */
using UnityEngine;

public class Arc_Enemy_Manager : MonoBehaviour
{
    public GameObject[] enemyZones_ObjectArray;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void CheckAllEnemyZonesForUnlockAfterLevelUp()
    {
        for (int i = 0; i < enemyZones_ObjectArray.Length; i++)
        {
            enemyZones_ObjectArray[i].GetComponent<Arc_Enemy_Zone_Area>().UnlockEnemies_Check();
        }
    }
}
