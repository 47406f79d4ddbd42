using UnityEngine;

/// <summary>
/// Records each achievement ID the first time it is reported and logs it; repeats are ignored.
/// The record is kept in PlayerPrefs, one key per ID, so it lasts across scene loads and restarts.
/// Steam is never initialised in this build, so nothing is sent to Steam.
/// </summary>
public class achievement_Manager : MonoBehaviour
{
    public void Update_Achievements(int id)
    {
        if (PlayerPrefs.GetInt("Achievement_" + id) == 0)
        {
            PlayerPrefs.SetInt("Achievement_" + id, 1);
            Debug.Log("Achievement " + id + " unlocked");
        }
    }
}
