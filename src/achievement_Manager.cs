using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Records each achievement ID the first time it is reported and logs it; repeats are ignored.
/// Steam is never initialised in this build, so nothing is sent to Steam.
/// </summary>
public class achievement_Manager : MonoBehaviour
{
    HashSet<int> unlockedAchievements = new HashSet<int>();

    public void Update_Achievements(int id)
    {
        // Add returns false for an ID that is already recorded.
        if (unlockedAchievements.Add(id))
        {
            Debug.Log("Achievement " + id + " unlocked");
        }
    }
}
