using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Score, threat level and end-of-game timing for the room game. Lives on the "Managers" object
/// next to Jam_Room_Manager.
/// </summary>
public class Jam_Gameplay_Manager : MonoBehaviour
{
    private GameObject audioManagerObject;


    //player is alive
    public bool isPlayerAlive;

    //points ui
    public int gameScore;
    /// <summary>
    /// Counts only while the player is alive. It is truncated to whole seconds when passed to the
    /// end-game actions.
    /// </summary>
    private float gameTime;
    public GameObject gameScore_UI_Object;

    //threat level
    public int threatLevel;


    //ticking audio
    private float tickingAudioTimer_Current;
    public float tickingAudioTimer_Reset;

    //diligent achievement
    public int successiveItemClick;

    //game over delay
    private float gameOverTimer = 2f;

    private void Start()
    {
        audioManagerObject = GameObject.FindWithTag("AudioManager");

        tickingAudioTimer_Current = tickingAudioTimer_Reset;

        //initialise the score UI
        UpdateGameScore(0);
        successiveItemClick = 0;

        //analytics
        gameObject.GetComponent<Analytics_Manager>().ReportGameStarted(SceneManager.GetActiveScene().buildIndex);

        //update the achievements
        if (GameObject.FindWithTag("SteamManager") != null)
        {
            // Achievement calls run only when an object tagged "SteamManager" exists.
            gameObject.GetComponent<achievement_Manager>().Update_Achievements(0);
        }
    }

    private void Update()
    {
        //when the player is dead decrease the game over timer
        if (isPlayerAlive == false)
        {
            // The end-game actions run after a 2-second delay.
            gameOverTimer -= Time.deltaTime;

            //after which trigger the Game_Over functions
            if (gameOverTimer <= 0)
            {
                // Once the timer is at or below zero this call repeats every frame, because
                // nothing stops it.
                GetComponent<endGame_Actions>().Trigger_EndGame_Actions(gameScore, (int)gameTime);

            }
        }
        //player is alive, count up the timer
        else
        {
            // Time alive, passed on as the play-time value at game over.
            gameTime += Time.deltaTime;
        }

        //ticking audio
        tickingAudioTimer_Current -= Time.deltaTime;
        if (tickingAudioTimer_Current <= 0)
        {
            // The ticking sound keeps playing after death.
            audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<Jam_AudioList>().clipTicking, false, 1f);
            tickingAudioTimer_Current = tickingAudioTimer_Reset;
        }
    }




    /// <summary>
    /// Every call counts as a successful click; Start clears the count after its UpdateGameScore(0).
    /// </summary>
    public void UpdateGameScore(int scoreChange)
    {
        //add or remove points
        gameScore += scoreChange;
        //update the score text UI
        gameScore_UI_Object.GetComponent<Text>().text = gameScore.ToString();

        //check for the relevant achievement by incrementing successive true clicks
        successiveItemClick++;
        // The achievement fires when the streak reaches exactly 5. The streak resets only through
        // UpdateThreatLevel.
        if (successiveItemClick == 5 && GameObject.FindWithTag("SteamManager") != null)
        {
            gameObject.GetComponent<achievement_Manager>().Update_Achievements(35);
        }
        

    }

    /// <summary>
    /// A missed item breaks the click streak.
    /// </summary>
    public void UpdateThreatLevel(int threatLevelChange)
    {
        threatLevel += threatLevelChange;

        //reset the successive item clicks
        successiveItemClick = 0;

    }
}
