/*
 * Runs one timed round. The score starts at 0 and the clock at 60 seconds. When the clock runs
 * out, a further delay passes before the achievement checks run and the end-game panel gets the
 * score and the seconds actually played. Other scripts change the score and the clock through
 * UpdateScores and UpdateTimer, which also refresh the HUD.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class sbd_Gameplay_Manager : MonoBehaviour
{
    GameObject managerObject;

    public int gameScore;
    public float gameTimer;
    public float gameover_DelayTimer;

    public bool isPerfectGame = true;
    /// <summary>
    /// Real seconds played. Unlike gameTimer, UpdateTimer does not reduce it, so a round with 10
    /// seconds of penalties ends after about 50 seconds and reports 50.
    /// </summary>
    private float gameLengthTimer;

    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindWithTag("Managers");

        gameScore = 0;
        gameTimer = 60f;

        //Report game start to analytics
        gameObject.GetComponent<Analytics_Manager>().ReportGameStarted(SceneManager.GetActiveScene().buildIndex);

        //Report to Steam achievements
        if (GameObject.FindWithTag("SteamManager") != null)
        {
            // Sent only when an object tagged SteamManager is present, like every achievement
            // report in this class.
            gameObject.GetComponent<achievement_Manager>().Update_Achievements(0);
        }
    }

    // Update is called once per frame
    void Update()
    {
        //Keep track of game timer
        if (gameTimer > 0)
        {
            gameTimer -= Time.deltaTime;
            gameLengthTimer += Time.deltaTime;
        }
        else
        {
            //Prepare gameover screen after delay
            if (gameover_DelayTimer > 0)
            {
                gameover_DelayTimer -= Time.deltaTime;
            }
            else
            {
                //Report to Steam 
                if (gameScore >= 2000)
                {
                    //Check if steam manager exist
                    if (GameObject.FindWithTag("SteamManager") != null)
                    {
                        gameObject.GetComponent<achievement_Manager>().Update_Achievements(21);
                    }
                }

                // The two end-of-round checks are separate: 2000 or more points sends one report,
                // and any positive score with isPerfectGame still true sends the other.
                if (gameScore > 0)
                {
                    if (isPerfectGame == true)
                    {
                        //Check if steam manager exist
                        if (GameObject.FindWithTag("SteamManager") != null)
                        {
                            gameObject.GetComponent<achievement_Manager>().Update_Achievements(20);
                        }
                    }

                }

                //Trigger gameover panel
                GameObject.FindWithTag("Managers").GetComponent<endGame_Actions>().Trigger_EndGame_Actions(gameScore, (int)gameLengthTimer);
            }
        }
    }

    /// <summary>
    /// Adds the change to the score, then refreshes the score display and shows rising score text
    /// at the given world position in the given colour.
    /// </summary>
    public void UpdateScores(Vector3 targetDeathPosition, int scoreChange, Color flowerColour)
    {
        gameScore += scoreChange;

        managerObject.GetComponent<sbd_HUD_Manager>().UpdateScore();
        managerObject.GetComponent<sbd_HUD_Manager>().TriggerRisingScoreUI(targetDeathPosition, scoreChange, flowerColour);
    }

    public void UpdateTimer(float timeChange, float timerBarColourValue)
    {
        // A positive timeChange shortens the time left, and a negative one extends it.
        gameTimer -= timeChange;
        managerObject.GetComponent<sbd_HUD_Manager>().UpdateTimer(timerBarColourValue);
    }
}
