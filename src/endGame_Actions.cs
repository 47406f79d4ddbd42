using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Saves the finished game's build index, score and time for Results_Scene_Manager, then loads
/// Results_Scene. Sits on the game's manager object.
/// </summary>
public class endGame_Actions : MonoBehaviour
{
    bool isEndGameTriggered;

    /// <summary>
    /// The games call this on every frame after their end delay, so only the first call saves and
    /// loads.
    /// </summary>
    public void Trigger_EndGame_Actions(int score, int time)
    {
        if (isEndGameTriggered == false)
        {
            // The keys are the ones Results_Scene_Manager reads in its Start.
            PlayerPrefs.SetInt("SelectedGame", SceneManager.GetActiveScene().buildIndex);
            PlayerPrefs.SetInt("FinalScore", score);
            PlayerPrefs.SetInt("FinalTime", time);
            SceneManager.LoadScene("Results_Scene");
            isEndGameTriggered = true;
        }
    }
}
