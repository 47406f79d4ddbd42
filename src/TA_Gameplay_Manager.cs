using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Owns the player segment list, the score, the level-up counter and the game over countdown.
/// </summary>
public class TA_Gameplay_Manager : MonoBehaviour
{
    // Variables for audio
    GameObject audioObject;
    
    // Variables for Player management
    public bool isPlayerAlive;
    GameObject playerObject;
    public GameObject playerPrefab;
    // Variable for the colours of the player objects
    public Color[] playerObjectColours;
    /// <summary>
    /// The list order follows segment IDs, with index 0 being the first segment. Player_Upgrade
    /// relies on this order.
    /// </summary>
    List<GameObject> playerObjectList = new List<GameObject>();
    
    // variables for gameplay
    public float gameTimer;
    public int gameScore;
    int gameScoreUI;
    public GameObject gameScoreUI_Object;
    float gameScoreTimer_Current;
    public float gameScoreTimer_Reset;
    int levelUpCounter_Current;
    public int levelUpCounter_Target;
    public float gameOverTimer;
    public int enemySpawnCount;

    // Variables for the player consecutive behaviour
    int lastPlayerCollectedID = -1;
    int consecutivePlayerCount;

    // Variables for the player death explosion visual FX
    GameObject playerDeathExplosionObject;
    public GameObject playerDeathExplosionPrefab;

    #region Main Methods
    void Start()
    {
        // Init variables and the labels
        audioObject = GameObject.FindWithTag("AudioManager");

        // Start player - the First
        playerObject = Instantiate(playerPrefab, new Vector3(4, -1, 0), Quaternion.identity);

        // Add player to the list
        playerObjectList.Add(playerObject);

        // init score
        gameScore = 0;
        // Adding 0 leaves the score unchanged. Update_Score_UI then shows 0 and plays the score
        // sound.
        Update_Scores(0);
        Update_Score_UI();

        // Send to our analytics method that this scene a player clicked to play
        gameObject.GetComponent<Analytics_Manager>().ReportGameStarted(SceneManager.GetActiveScene().buildIndex);

        // Steam Achievement Procedures
        if (GameObject.FindWithTag("SteamManager") != null)
        {
            // Requires achievement_Manager on this object whenever an object tagged SteamManager
            // exists.
            gameObject.GetComponent<achievement_Manager>().Update_Achievements(0);
        }
    }

    /// <summary>
    /// The displayed score counts up toward the real score by 1 each gameScoreTimer_Reset seconds,
    /// playing a tick each time.
    /// </summary>
    void Update()
    {
        // Self updating score
        gameScoreTimer_Current -= Time.deltaTime;
        if (gameScoreTimer_Current <= 0)
        {
            // Update UI score to match in-game score
            if (gameScoreUI < gameScore)
            {
                // A catch worth 10 takes ten ticks to show in full. The displayed score never goes
                // down.
                gameScoreUI++;
                Update_Score_UI();
            }

            // reset this timer
            gameScoreTimer_Current = gameScoreTimer_Reset;
        }

        // Count up time only if the player is alive
        if (isPlayerAlive)
        {
            // Play time is counted only while alive, and it is passed to the end game actions as
            // whole seconds.
            gameTimer = gameTimer + Time.deltaTime;
        }
        // Otherwise count down game over timer until we trigger the endgame actions
        else if (!isPlayerAlive)
        {
            // Countdown the game over timer until transition to end game sequence
            gameOverTimer -= Time.deltaTime;
            // End game sequence
             if (gameOverTimer <= 0)
             {
                // End game sequence (handled via separate class)
                gameObject.GetComponent<endGame_Actions>().Trigger_EndGame_Actions(gameScore, (int)gameTimer);
             }
        }
    }

    /// <summary>
    /// Called to create a new player segment
    /// </summary>
    public void Player_Upgrade()
    {
        // Play audio
        audioObject.GetComponent<AudioManager>().PlaySingle(audioObject.GetComponent<TA_AudioList>().clipPlayerUpgrade);

        // Create the new segment next to the last player segment (old tail)
        playerObject = Instantiate(playerPrefab, playerObjectList[playerObjectList.Count - 1].transform.position + new Vector3(-0.1f, 0, 0), Quaternion.identity);
        // Add player to the list as a newly created segment
        playerObjectList.Add(playerObject);
        // Assign correct ID to the new player segment
        playerObject.GetComponent<TA_Player_Behaviour>().playerSegment_ID = playerObjectList.Count - 1;
        // Make the new object connect to the old tail
        playerObject.GetComponent<TA_Player_Behaviour>().previousPlayerSegment = playerObjectList[playerObjectList.Count - 2];

        // Achievement 37 fires when the sixth segment is created.
        if (playerObjectList.Count == 6 && GameObject.FindWithTag("SteamManager") != null)
        {
            gameObject.GetComponent<achievement_Manager>().Update_Achievements(37);
        }

        // Create the visual extension between the player objects
        int lineNumberOfVertices = 2;
        // The LineRenderer is added here rather than on the prefab, so the first segment has none.
        // isConnected must stay false for that first segment.
        LineRenderer lineRenderer = playerObject.AddComponent<LineRenderer>();
        lineRenderer.material = new Material(Shader.Find("Sprites/Default"));
        lineRenderer.widthMultiplier = 0.2f;
        lineRenderer.positionCount = lineNumberOfVertices;
        // This is set after the LineRenderer exists, because TA_Player_Behaviour reads it only
        // when isConnected is true.
        playerObject.GetComponent<TA_Player_Behaviour>().isConnected = true;
    }

    /// <summary>
    /// Updates internal score of the game
    /// </summary>
    /// <param name="scoreChange"></param>
    public void Update_Scores(int scoreChange)
    {
        // update score
        gameScore = gameScore + scoreChange;
    }

    /// <summary>
    /// Shows the displayed score, not the real one, and plays the score sound.
    /// </summary>
    private void Update_Score_UI()
    {
        // Update UI of score
        gameScoreUI_Object.GetComponent<Text>().text = gameScoreUI.ToString();

        // play audio
        audioObject.GetComponent<AudioManager>().PlaySingle(audioObject.GetComponent<TA_AudioList>().clipScoreIncrease);
    }

    /// <summary>
    /// Updates and used to decide when to upgrade the player (currently as per bonus colleciton)
    /// </summary>
    public void Update_LevelUp_Counter()
    {
        // Increase counter
        levelUpCounter_Current++;

        // Upgrade happens every levelUpCounter_Target catches. For example, with a target of 3,
        // catches 3, 6 and 9 each add a segment.
        if (levelUpCounter_Current == levelUpCounter_Target)
        {
            Player_Upgrade();
            levelUpCounter_Current = 0;
        }
    }

    /// <summary>
    /// Called for consecutive player collect check
    /// </summary>
    /// <param name="playerID">the player to check</param>
    public void ConsecutivePlayerCheck(int playerID)
    {
        // Counts repeat catches by the same segment. The first catch by a new segment resets the
        // count to 0.
        if (lastPlayerCollectedID == playerID)
        {
            consecutivePlayerCount++;
        }
        else
        {
            lastPlayerCollectedID = playerID;
            consecutivePlayerCount = 0; // needs to be 0 otherwise achievement unabtainable
        }

        // A count of 5 means six catches in a row by one segment, which fires achievement 38.
        if (consecutivePlayerCount == 5 && GameObject.FindWithTag("SteamManager") != null)
        {
            gameObject.GetComponent<achievement_Manager>().Update_Achievements(38);
        }
    }

    /// <summary>
    /// This exterinal method destroys all player segments
    /// </summary>
    public void Destroy_All_Player_Segments()
    {
        // Every segment gets an explosion and is destroyed. The list itself is left unchanged.
        for (int i = playerObjectList.Count - 1; i >= 0; i--)
        {
            // Create death explosion effect at the location of each segment
            playerDeathExplosionObject = Instantiate(playerDeathExplosionPrefab, playerObjectList[i].transform.position, Quaternion.identity);

            // Activate camera jitter
            Camera.main.GetComponent<camera_Jitter>().isCameraJitterActive = true;

            // Destroy the player object
            Destroy(playerObjectList[i]);
        }
    }
    #endregion
}
