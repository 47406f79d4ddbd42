/*
 * Tracks the score and play time while the player lives. After death it waits 2 seconds, then
 * hands the score and the whole seconds played to endGame_Actions. The score accrues faster the
 * closer the player orbits, using radius_Ratio from obl_Player_Movement.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class obl_Gameplay_Manager : MonoBehaviour {

    float scoreTimer = 1;
    float gameOverTimer = 2;

    public bool isPlayerAlive;
    float gameTime_Current;

    public int gameScore_Current;
    public GameObject scoreTextObject;

    public float scoreMultiplierRange;

	void Start () {
        // Shows the starting score in the text object.
        UpdateScores(0);

        gameObject.GetComponent<Analytics_Manager>().ReportGameStarted(SceneManager.GetActiveScene().buildIndex);

        if (GameObject.FindWithTag("SteamManager") != null)
        {
            gameObject.GetComponent<achievement_Manager>().Update_Achievements(0);
        }
	}
	
	void Update () {

        if(isPlayerAlive)
        {
            float radiusRatio;
            // The Player is only looked up while alive, because the debris collision destroys the
            // Player when it clears isPlayerAlive.
            radiusRatio = GameObject.FindWithTag("Player").GetComponent<obl_Player_Movement>().radius_Ratio;
            // The rate runs from scoreMultiplierRange + 1 at the innermost radius down to 1 at the
            // outermost. A range of 2 with a ratio of 0.5 gives a rate of 2, which is one point
            // every 0.5 s.
            float scoreMultiplierRatio = (scoreMultiplierRange + 1) - radiusRatio * scoreMultiplierRange;

            scoreTimer -= Time.deltaTime * scoreMultiplierRatio;
            if(scoreTimer <= 0)
            {
                UpdateScores(1);
                scoreTimer = 1;
            }


            gameTime_Current += Time.deltaTime;
        }

        else if (!isPlayerAlive)
        {
            gameOverTimer -= Time.deltaTime;
            if (gameOverTimer <= 0)
            {
                gameObject.GetComponent<endGame_Actions>().Trigger_EndGame_Actions(gameScore_Current, (int)gameTime_Current);
            }
        }
	}

    public void UpdateScores(int scoreChange)
    {
        gameScore_Current += scoreChange;
        scoreTextObject.GetComponent<Text>().text = gameScore_Current.ToString();
    }

    public void ReloadScene()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
}
