/*
 * Tracks the level's score, shots, moon count and elapsed time, and hands score and time to the
 * end-game step once the planet is destroyed. Other components write its public fields directly:
 * explosions add kill score through UpdateGameScore, launches and friendly fire lower
 * shotsRemaining, moons lower moonsRemaining, and the wave controller adds bonuses and refills
 * shots. Update rolls the displayed score up toward gameScore_Current instead of jumping to it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ura_Gameplay_Manager : MonoBehaviour
{
    public int scoreForEnemyKill;
    public int scoreMoonBonus;
    public int scoreAmmoBonus;
    public int shotsRemaining;
    public int gameScore_Current;
    int gameScore_Display;
    public Text gameScoreText;

    public int moonsRemaining;

    public bool isPlanetDestroyed;
    /// <summary>
    /// Seconds between the planet being destroyed and the end-game call.
    /// </summary>
    float gameOverTimer = 4f;
    float gameTime_Current;

    float audioDelayTimer = .2f;

    // Start is called before the first frame update
    void Start()
    {
        gameScore_Current = 0;
        gameTime_Current = 0f;
        UpdateGameScore(0);
        moonsRemaining = 4;

        this.gameObject.GetComponent<Analytics_Manager>().ReportGameStarted(SceneManager.GetActiveScene().buildIndex);

        if (GameObject.FindWithTag("SteamManager") != null)
        {
            this.gameObject.GetComponent<achievement_Manager>().Update_Achievements(0); //achievement. start level.
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!isPlanetDestroyed)
        {
            gameTime_Current += Time.deltaTime;
        }

        // The display moves in steps of 20 while it is more than 30 behind, then by one per frame.
        // Example: display 50 and current 100 gives 50 < 70, so it becomes 70; then 70 is not
        // below 70, so it counts 71, 72 and on up to 100.
        if (gameScore_Display < gameScore_Current - 30)
        {
            gameScore_Display = gameScore_Display + 20;
            //audio
            GameObject audioGO = GameObject.FindWithTag("AudioManager");
            AudioClip tmpClip = audioGO.GetComponent<ura_AudioList>().clipScoreIncrease;
            audioGO.GetComponent<AudioManager>().PlaySingle(tmpClip, false, 1f);
        }
        else if (gameScore_Display < gameScore_Current)
        {
            gameScore_Display++;

            //audio            
            audioDelayTimer -= Time.deltaTime;

            // During the single steps the tick sound plays at most once per 0.2 s, while the fast
            // steps above play it every frame.
            if (audioDelayTimer <= 0f)
            {
                GameObject audioGO = GameObject.FindWithTag("AudioManager");
                AudioClip tmpClip = audioGO.GetComponent<ura_AudioList>().clipScoreIncrease;
                audioGO.GetComponent<AudioManager>().PlaySingle(tmpClip, false, 1f);
                audioDelayTimer = .2f;
            }
        }
        gameScoreText.text = gameScore_Display.ToString("f0");

        if (isPlanetDestroyed)
        {
            gameOverTimer -= Time.deltaTime;
            if (gameOverTimer <= 0f)
            {
                this.gameObject.GetComponent<endGame_Actions>().Trigger_EndGame_Actions(gameScore_Current, (int)gameTime_Current);
            }
        }
    }

    public void UpdateGameScore(int multiplier)
    {
        // Example: scoreForEnemyKill 25 and multiplier 3 adds 75; Start passes 0, so that call
        // adds nothing.
        gameScore_Current += scoreForEnemyKill * multiplier;
    }

    public void ResetShotsRemaining()
    {
        GameObject[] tmpObjs = GameObject.FindGameObjectsWithTag("ammoUI");
        // Shots per wave equal the number of active objects tagged "ammoUI", so adding or removing
        // ammo icons in the scene changes the shot count.
        shotsRemaining = tmpObjs.Length;
    }

    public void RestartGame()
    {
        SceneManager.LoadScene("ura_GameScene");
    }

}
