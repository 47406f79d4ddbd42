/*
 * Asks each building site in buildings_ObjectArray to rerun its unlock check, for use after a
 * level-up; each element must carry Arc_Building_Site_Behaviour.
 */
using UnityEngine;

public class Arc_Building_Manager : MonoBehaviour
{
    public GameObject[] buildings_ObjectArray;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void CheckAllBuildingsForUnlockAfterLevelUp()
    {
        for (int i = 0; i < buildings_ObjectArray.Length; i++)
        {
            buildings_ObjectArray[i].GetComponent<Arc_Building_Site_Behaviour>().UnlockBuilding_Check();
        }
    }
}
