/*
 * Runs the ww scenes. It sets jump or flip mode from the scene name and spawns the player with a
 * random direction and radius taken from the inspector arrays. It also keeps the score and the
 * time alive. isPlayerAlive is set by PlayerSpawn and cleared by an obstacle on contact. After
 * that, a 2-second countdown leads to the end-game actions. Update also grants the bonus and flip
 * achievements at most once each.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ww_Gameplay_Manager : MonoBehaviour
{
    public enum GameType 
    {
        jump,
        flip
    };
    public GameObject scoreObject;
    float gameOverTimer = 2;
    public bool isPlayerAlive;
    public GameType gameType;
    public int gameScore;
    float gameTime;
    /// <summary>
    /// PlayerSpawn's parameter of the same name hides this field, so spawning does not read it.
    /// </summary>
    public float radius;

    GameObject playerObject;
    public GameObject playerPrefab;
    //Controlling Spawning
    public float[] spawnDirections;
    public float[] spawnRadius;
    //Achievements
    public int bonusCounterForAchievement;
    bool bonusAchievementTriggered;

    public int flipCounterForAchievement;
    bool flipAchievementTriggered;

    private void Awake()
    {
        if (SceneManager.GetActiveScene().name == "ww_GameScene_Jump")
        {
            gameType = GameType.jump;
        }

        if(SceneManager.GetActiveScene().name == "ww_GameScene_Flip")
        {
            gameType = GameType.flip;
        }
    }

    void Start()
    {
        UpdateScores(0);
        // The integer Random.Range picks an index from 0 to Length-1 in each array; the two picks
        // are independent.
        int spawnDirectionChoice = Random.Range(0, spawnDirections.Length);
        int spawnRadiusChoice = Random.Range(0, spawnRadius.Length);
        PlayerSpawn(spawnDirections[spawnDirectionChoice], spawnRadius[spawnRadiusChoice]);
        gameObject.GetComponent<Analytics_Manager>().ReportGameStarted(SceneManager.GetActiveScene().buildIndex);
        if (GameObject.FindWithTag("SteamManager") != null)
        {
            gameObject.GetComponent<achievement_Manager>().Update_Achievements(0);
        }
    }

    void Update()
    {
        if (isPlayerAlive == false)
        {
            gameOverTimer -= Time.deltaTime;
            if (gameOverTimer <= 0)
            {
                // The end-game call is not guarded here and is reached on every frame after the
                // countdown runs out.
                gameObject.GetComponent<endGame_Actions>().Trigger_EndGame_Actions(gameScore, (int)gameTime);
            }
        }
        else
        {
            gameTime += Time.deltaTime;
        }
        if (SceneManager.GetActiveScene().name == "ww_GameScene_Jump")
        {
            // Checked for equality every frame, so the grant happens on a frame when the public
            // counter is exactly 5. The flag stops it from repeating.
            if (bonusCounterForAchievement == 5 && bonusAchievementTriggered == false)
            {
                gameObject.GetComponent<achievement_Manager>().Update_Achievements(12);
                bonusAchievementTriggered = true;
            }
        }
        if (SceneManager.GetActiveScene().name == "ww_GameScene_Flip")
        {
            if (flipCounterForAchievement == 30 && flipAchievementTriggered == false)
            {
                gameObject.GetComponent<achievement_Manager>().Update_Achievements(13);
                flipAchievementTriggered = true;
            }
        }
    }

    void PlayerSpawn(float spawnDirection, float radius)
    {
        // A fixed 270 degrees puts the player at the bottom of the circle, e.g. radius 5 gives
        // about (0, -5, 0), whatever the direction.
        float angle = 270f * Mathf.Deg2Rad;
        Vector3 offSetAngle = new Vector3(Mathf.Cos(angle) * radius, Mathf.Sin(angle) * radius, 0);
        playerObject = Instantiate(playerPrefab, offSetAngle, Quaternion.identity);
        playerObject.GetComponent<ww_Player_Movement>().startRadius = radius;
        playerObject.GetComponent<ww_Player_Movement>().playerMove_Direction = spawnDirection;
        // 9 is the outer ring radius that ww_ObstacleController spawns on; a player starting there
        // gets radiusToggle set.
        if (radius == 9)
        {
            playerObject.GetComponent<ww_Player_Movement>().radiusToggle = true;
        }
        isPlayerAlive = true;
    }


    public void UpdateScores(int scoreChange)
    {
        gameScore += scoreChange;
        scoreObject.GetComponent<Text>().text = gameScore.ToString();
    }


    public void RestartLevel()
    {
        // Reloads the current scene by build index, which resets all state held here.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
}
