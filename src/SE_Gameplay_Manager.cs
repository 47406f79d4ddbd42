/*
 * Holds the round's score, health, wave number and play time, and keeps their UI current. Start
 * fills the UI through the same update methods that other scripts call later. Update advances the
 * wave every waveTimer_Reset seconds and counts play time while the player lives. Two seconds
 * after death, it passes the score and the whole seconds played to endGame_Actions. When health
 * falls to zero or below, it starts the camera death spin, kills the player and plays the death
 * sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SE_Gameplay_Manager : MonoBehaviour
{
    private GameObject audioManagerObject;
    private GameObject skyObject;
    public Color skyColourFlashOnPlayerHit;

    // player alive check
    public bool isPlayerAlive;
    /// <summary>
    /// This timer counts down only after isPlayerAlive becomes false.
    /// </summary>
    private float gameOverTimer = 2f;
    public bool isPlayerInvulnerable;

    // game timers
    private float gameTime;

    // player's score held in memory
    public int gameScore_Current;
    public GameObject gameScoreObject;

    // player's health
    public int playerHealth_Reset;
    private int playerHealth_Current;
    public GameObject healthObject;

    // wave count
    public int waveCount;
    private float waveTimer_Current;
    public float waveTimer_Reset;
    public GameObject waveTextObject;

    // Start is called before the first frame update
    void Start()
    {
        audioManagerObject = GameObject.FindWithTag("AudioManager");
        skyObject = GameObject.FindWithTag("background");

        playerHealth_Current = playerHealth_Reset;
        // Zero changes draw the starting values without the score pulse, but
        // Update_PlayerHealth(0) still flashes the sky unless the player is invulnerable.
        Update_GameScore(0);
        Update_PlayerHealth(0);

        waveTimer_Current = waveTimer_Reset;
        Update_WaveScore();

        gameObject.GetComponent<Analytics_Manager>().ReportGameStarted(SceneManager.GetActiveScene().buildIndex);

        // Achievement calls are made only when a SteamManager-tagged object exists.
        if (GameObject.FindWithTag("SteamManager") != null)
            gameObject.GetComponent<achievement_Manager>().Update_Achievements(0);
    }

    // Update is called once per frame
    void Update()
    {
        waveTimer_Current -= Time.deltaTime;
        if (waveTimer_Current <= 0f)
        {
            waveCount += 1;
            // The check sits inside the wave increment, so it runs only on the wave the count
            // reaches 10.
            if (waveCount == 10 && GameObject.FindWithTag("SteamManager") != null)
                gameObject.GetComponent<achievement_Manager>().Update_Achievements(45);
            Update_WaveScore();
            waveTimer_Current = waveTimer_Reset;
        }

        if (isPlayerAlive == false)
        {
            gameOverTimer -= Time.deltaTime;
            if (gameOverTimer <= 0f)
            {
                gameObject.GetComponent<endGame_Actions>().Trigger_EndGame_Actions(gameScore_Current, (int)gameTime);
            }
        }
        else
        {
            // Time stops counting at death; the int cast later truncates, so 63.8 seconds is
            // reported as 63.
            gameTime += Time.deltaTime;
        }
    }

    public void Update_GameScore(int gameScoreChange)
    {
        gameScore_Current += gameScoreChange;
        gameScoreObject.GetComponent<Text>().text = gameScore_Current.ToString();

        // Only gains pulse the score text; zero and negative changes just redraw it.
        if(gameScoreChange > 0)
        {
            gameScoreObject.GetComponent<uiSimplePulse>().SetFontSize(1.5f);
        }
    }

    private void Update_WaveScore()
    {
        waveTextObject.GetComponent<Text>().text = "Wave " + waveCount.ToString();
    }

    public void Update_PlayerHealth(int healthChange)
    {
        if(isPlayerInvulnerable == false)
        {
            playerHealth_Current -= healthChange;
            // The float casts avoid integer division, which would give 0 for any partial health;
            // with reset 100 and current 75, the bar fills 0.75.
            healthObject.GetComponent<Image>().fillAmount = (float)playerHealth_Current / (float)playerHealth_Reset;
            skyObject.GetComponent<SE_SkyColour>().Flash_Sky(skyColourFlashOnPlayerHit);

            // Using <= means damage that overshoots past zero still counts as death.
            if (playerHealth_Current <= 0)
            {
                // set player dead
                isPlayerAlive = false;

                // camera to spin
                Camera.main.GetComponent<camera_DeathSpin>().TriggerCameraDeathSpin(GameObject.FindWithTag("Player").transform.position);

                // destroy the remains of player through this action
                GameObject.FindWithTag("Player").GetComponent<SE_Player_Behaviour>().KillPlayer();
                audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<SE_AudioList>().clipPlayerDeath, false, 1f);
            }
        }
    }
}
