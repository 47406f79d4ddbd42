/*
 * Tracks score, time survived and wave progress for the three wcip scenes, and takes the game to
 * the results scene after the player dies. Awake picks the mode from the scene name. Update counts
 * down gameOverTimer once isPlayerDead is set, then runs the end-game actions and loads
 * Results_Scene. When the public waveComplete flag is raised, Update waits out the spawn delay and
 * calls WaveCompleteAction once, which spawns the next wave through the attacker manager found by
 * tag and then clears the flag. TriggerWaveNotification advances the wave count, shows the banner
 * and reports achievements.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class wcip_Gameplay_Manager : MonoBehaviour
{

    public enum GameType
    {
        peace,
        broken,
        legion
    };
    public GameType gameType;

    /// <summary>
    /// Seconds between the player's death and the move to the results scene.
    /// </summary>
    public float gameOverTimer = 2f;
    public bool isPlayerDead;
    public int gameScore_Current;
    public GameObject scoreTextObject;
    float gameTime;
   
    [Header("Waves")]
    public bool waveComplete;
    public int waveNumber_Current;
    public float waveNumber_Total;
    public float wave_SpawnDelayTimer_Reset;
    float wave_SpawnDelayTimer_Current;
    public GameObject waveNotificationObject;
    public GameObject waveTextObject;
    public string singleAttackerID;

    /// <summary>
    /// True until the first WaveCompleteAction call, so that call can take a different path in
    /// legion mode.
    /// </summary>
    bool isStartOfLevel = true;


    private void Awake()
    {
        if (SceneManager.GetActiveScene().name == "wcip_GameScene_Peace")
        {
            gameType = GameType.peace;
        }

        if (SceneManager.GetActiveScene().name == "wcip_GameScene_Broken")
        {
            gameType = GameType.broken;
        }

        if (SceneManager.GetActiveScene().name == "wcip_GameScene_Legion")
        {
            gameType = GameType.legion;
        }
    }

    void Start()
    {
        UpdateScores(0);
        // The first wave waits a fixed 6 seconds; later waves wait wave_SpawnDelayTimer_Reset.
        wave_SpawnDelayTimer_Current = 6f;
        gameObject.GetComponent<Analytics_Manager>().ReportGameStarted(SceneManager.GetActiveScene().buildIndex);
        // Achievements are only reported when an object tagged SteamManager exists in the scene.
        if (GameObject.FindWithTag("SteamManager") != null)
        {
            gameObject.GetComponent<achievement_Manager>().Update_Achievements(0);
        }
    }

    /// <summary>
    /// Read when the game ends and on each wave notification in the legion scene; nothing in this
    /// class sets it to false.
    /// </summary>
    public bool singleAttackerAchievementAvailable = true;
    void Update()
    {
        if (isPlayerDead)
        {
            gameOverTimer -= Time.deltaTime;
            if(gameOverTimer <= 0)
            {
                if(singleAttackerAchievementAvailable && GameObject.FindWithTag("SteamManager") != null)
                {
                    if (SceneManager.GetActiveScene().name == "wcip_GameScene_Legion")
                    {
                        gameObject.GetComponent<achievement_Manager>().Update_Achievements(15);
                    }
                }
                gameObject.GetComponent<endGame_Actions>().Trigger_EndGame_Actions(gameScore_Current, (int)gameTime);
                SceneManager.LoadScene("Results_Scene");
            }
        }
        else
        {
            // Time only accumulates while the player is alive, and it is cut to whole seconds at
            // the end, so 83.9 s is passed on as 83.
            gameTime += Time.deltaTime;
        }

        if (waveComplete)
        {
            // The timer is only decremented while positive. Once it reaches zero,
            // WaveCompleteAction resets it and clears waveComplete, so each completion triggers
            // exactly one spawn.
            if(wave_SpawnDelayTimer_Current> 0)
            {
                wave_SpawnDelayTimer_Current -= Time.deltaTime;
            }
            if(wave_SpawnDelayTimer_Current <= 0)
            {
                WaveCompleteAction();
            }
        }
    }

    public void WaveCompleteAction()
    {
        if(gameType == GameType.legion)
        {
            // In legion mode the first call spawns a normal wave. Every later call revives a
            // single attacker instead and spawns defenders sized by the current wave number.
            if (isStartOfLevel)
            {
                GameObject.FindWithTag("AttackerManager").GetComponent<wcip_Attacker_Manager>().Peace_SpawnNewWave();
            }
            else if(isStartOfLevel == false)
            {
                GameObject.FindWithTag("AttackerManager").GetComponent<wcip_Attacker_Manager>().Legion_ReviveSingleAttacker();
                gameObject.GetComponent<wcip_Defender_Manager>().SpawnDefenders(waveNumber_Current);
            }
        }
        else
        {
            GameObject.FindWithTag("AttackerManager").GetComponent<wcip_Attacker_Manager>().Peace_SpawnNewWave();
        }
        // Re-arms the delay for the next completion, e.g. a reset of 3 means the next spawn comes
        // 3 s after waveComplete is raised again.
        wave_SpawnDelayTimer_Current = wave_SpawnDelayTimer_Reset;
        isStartOfLevel = false;
        waveComplete = false;
    }

    //Score Updating and calculations
    public void UpdateScores(int scoreChange)
    {
        // Start calls this with 0 so the text shows the starting score before any points arrive.
        gameScore_Current += scoreChange;
        scoreTextObject.GetComponent<Text>().text = gameScore_Current.ToString();
    }

    public void TriggerWaveNotification(bool isOverride, string overideText)
    {
        // The count stops at waveNumber_Total. Once there, neither the count nor the banner text
        // changes, but the banner is still shown and the achievement checks still run.
        if(waveNumber_Current < waveNumber_Total)
        {
            waveNumber_Current++;
            waveNotificationObject.GetComponent<Text>().text = "Wave " + waveNumber_Current;
            if (isOverride)
            {
                // The override text replaces "Wave N" but the wave count has already advanced, so
                // glitch messages also move the game to the next wave.
                waveNotificationObject.GetComponent<Text>().text = overideText;
            }
        }
       
        waveNotificationObject.GetComponent<ui_ObjectMover>().MakeObjectActive();
        UpdateWavesUI(waveNumber_Current);
        if (SceneManager.GetActiveScene().name == "wcip_GameScene_Legion")
        {
            if (waveNumber_Current == 5)
            {
                gameObject.GetComponent<achievement_Manager>().Update_Achievements(14);
            }
        }
        // Reports achievement 15 on every legion notification while the flag is still true.
        if (SceneManager.GetActiveScene().name == "wcip_GameScene_Legion")
        {
            if (singleAttackerAchievementAvailable)
            {
                gameObject.GetComponent<achievement_Manager>().Update_Achievements(15);
            }
        }
       
    }
    /// <summary>
    /// Writes waveNumber_Current into the wave counter text.
    /// </summary>
    public void UpdateWavesUI(int waveChange)
    {
        waveTextObject.GetComponent<Text>().text = waveNumber_Current.ToString();
    }
}
