/*
 * Keeps the score, play time and achievement checks for a run. Start resets the score, reports the
 * start to analytics and, if an object tagged SteamManager exists, grants the first-play
 * achievement. Update counts play time until isGameOver is set. It then runs down a delay before
 * passing the score and whole seconds played to the end-game actions.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class gv_GameplayManager : MonoBehaviour
{
    public int gameScoreCurrent;
    public GameObject gameScoreTextObject;

    private float gameTimerCurrent;
    public bool isGameOver;
    public float gameover_DelayTimer;

    public int poppedVirusCounter;
    private bool poppedVirusAchievementTriggered;

    private void Start()
    {
        // Score reset
        gameScoreCurrent = 0;

        // Tell analytics game has started
        gameObject.GetComponent<Analytics_Manager>().ReportGameStarted(SceneManager.GetActiveScene().buildIndex);

        if (GameObject.FindWithTag("SteamManager") != null)
        {
            // Trigger relevant achievement
            gameObject.GetComponent<achievement_Manager>().Update_Achievements(Achievement_Key.first_play);
        }
    }

    private void Update()
    {
        if (isGameOver == true)
        {
            gameover_DelayTimer -= Time.deltaTime;

            if (gameover_DelayTimer <= 0.0f)
            {
                // The play time is cast to int, which drops the fraction: 83.9 seconds becomes 83.
                gameObject.GetComponent<endGame_Actions>().Trigger_EndGame_Actions(gameScoreCurrent, (int) gameTimerCurrent);
            }
        }

        else
        {
            // Update game timer
            gameTimerCurrent += Time.deltaTime;
        }

        // Check achievement flag
        if (poppedVirusAchievementTriggered == false && poppedVirusCounter == 40)
        {
            // The achievement is granted when the popped counter is 40, and the flag set below
            // stops it from repeating.
            gameObject.GetComponent<achievement_Manager>().Update_Achievements(Achievement_Key.voting_popping);

            poppedVirusAchievementTriggered = true;
        }
    }

    public void IncreaseGameScore(int value)
    {
        // Each point is worth 10: a value of 3 adds 30.
        gameScoreCurrent += value * 10;

        // Update score UI
        gameScoreTextObject.GetComponent<Text>().text = gameScoreCurrent.ToString("f0");
        gameScoreTextObject.GetComponent<uiSimplePulse>().SetFontSize(1.2f);
    }

    public void CheckNumberOfFullyEvolvedViruses()
    {
        // The count is rebuilt from scratch on each call by scanning every object tagged virus.
        int fullyEvolvedVirusCounter = 0;

        GameObject[] virusArray = GameObject.FindGameObjectsWithTag("virus");
        foreach (GameObject go in virusArray)
        {
            // Fully evolved viruses are recognised by their sprite name
            if (go.GetComponent<SpriteRenderer>().sprite.name == "virus3")
            {
                fullyEvolvedVirusCounter++;
            }
        }

        if (fullyEvolvedVirusCounter >= 4)
        {
            gameObject.GetComponent<achievement_Manager>().Update_Achievements(Achievement_Key.fully_evolved_viruses);
        }
    }
}
