/*
 * Keeps the score: a point accrues every 1/scoreRateChange seconds while the player lives, and
 * pickups add points through UpdateScores. A streak counter of collected pickups feeds
 * achievements. After death it waits gameOverTimer seconds, then hands the score and whole seconds
 * played to endGame_Actions.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class pho_Gameplay_Manager : MonoBehaviour {

    float scoreTimer;
    public float scoreRateChange;
    public float gameOverTimer;
    public bool isPlayerAlive = true;
    int gameScore_Current;
    float gameTime_Current;


    public GameObject scoreTextObject;

    public int successiveFireCollections;

	void Start () {
        UpdateScores(0);

        gameObject.GetComponent<Analytics_Manager>().ReportGameStarted(SceneManager.GetActiveScene().buildIndex);

        if (GameObject.FindWithTag("SteamManager") != null)
        {
            gameObject.GetComponent<achievement_Manager>().Update_Achievements(0);
        }
    }
	
	void Update () {

        if (isPlayerAlive)
        {
            // scoreTimer starts at 0, so the first point comes on the first frame. A rate of 2
            // gives a point every 0.5 s.
            scoreTimer -= Time.deltaTime * scoreRateChange;
            if (scoreTimer <= 0)
            {
                UpdateScores(1);
                scoreTimer = 1;
            }

            gameTime_Current += Time.deltaTime;
        }
        else if (!isPlayerAlive)
        {
            gameOverTimer -= Time.deltaTime;
            if(gameOverTimer <= 0)
            {
                gameObject.GetComponent<endGame_Actions>().Trigger_EndGame_Actions(gameScore_Current, (int)gameTime_Current);
            }
        }
	}

    public void UpdateScores(int scoreChange)
    {
        gameScore_Current += scoreChange;
        scoreTextObject.GetComponent<Text>().text = gameScore_Current.ToString();

        // This is checked on every score change, so once the score passes 300 achievement 24 is
        // reported again on each later update.
        if(gameScore_Current >= 300)
        {
            if(GameObject.FindWithTag("SteamManager") != null)
            {
                gameObject.GetComponent<achievement_Manager>().Update_Achievements(24);
            }
        }
            
    }

    public void FireCollectCount()
    {
        // The streak is reset to 0 by pho_Health_Behaviour when a pickup leaves uncollected.
        successiveFireCollections++;

        if(successiveFireCollections >= 15)
        {
            if (GameObject.FindWithTag("SteamManager") != null)
            {
                gameObject.GetComponent<achievement_Manager>().Update_Achievements(23);
            }
        }
    }
}
