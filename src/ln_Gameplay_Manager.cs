/*
 * Holds the round's score, multiplier, game state and difficulty settings, and drives progression.
 * Update refreshes the score texts, ends the input pause after a level up, adds play time while
 * alive, and after death counts down before handing score and whole seconds to the end-game
 * actions. It also calls LevelUp once enough walls are destroyed. LevelUp tightens the batch-drop
 * settings, advances one of three wall settings in rotation, and pushes the current wall speed to
 * every live wall and wall spawner.
 */
using UnityEngine;
using UnityEngine.UI;

public class ln_Gameplay_Manager : MonoBehaviour
{
	GameObject managerObject;
	public GameObject scoreTextObject;
	public GameObject scoreTitleObject;
    [Header ("Game Controls")]
	public string gameState;
	public float gameOverTimerReset;
	/// <summary>
	/// Reloaded from gameOverTimerReset and counted down only while the state is "PlayerIsDead".
	/// </summary>
	float gameOverTimer;
    [Header ("Scores & Levels")]
	public int wallDestroyedScore;
	public Text gameScoreText;
	public int gameScore = 0;
	float gameTime;
	public int multiplierScore = 1;
	public Text multiplierScoreText;
    public float timeScore;
    public int gameLevel = 1;
    /// <summary>
    /// Cycles 0, 1, 2 to choose which wall setting the next LevelUp advances.
    /// </summary>
    public int levelUpRotaValue;
	/// <summary>
	/// While true, Update counts down levelUpInputPauseTimerLength seconds and then clears it.
	/// </summary>
	public bool levelUpInProgress;
	public float levelUpInputPauseTimerLength;
	float levelUpInputPauseTimerCountdown;
	GameObject fireburstObject;
	public GameObject fireburstPrefab;
    public int wallsDestroyedCounter;
    /// <summary>
    /// Raised by wallsDestroyedIncrementForNextLevelUp on every level up. For example, an increment
    /// of 3 gives targets of 7, 10, 13.
    /// </summary>
    public int wallsDestroyedTargetToTriggerLevelUp = 7;
	public int wallsDestroyedIncrementForNextLevelUp;
    [Header ("Wall Spawning")]
	public float wallMoveSpeedStart;
	public float wallMoveSpeedIncrement;
	public float wallMoveSpeedCurrent;
	public float wallMoveSpeedMax;
	public float wallMoveSpawnTimerStart;
	public float wallMoveSpawnTimerIncrement;
	public float wallMoveSpawnTimerCurrent;
	public float wallMoveSpawnTimerMin;
	public float wallMoveDropSpeedStart;
	public float wallMoveDropSpeedIncrement;
	public float wallMoveDropSpeedCurrent;
	public float wallMoveDropSpeedMax;
    [Header ("Batch Drop")]
    public float batchDrop_WallSpawn_Timer_Start;
    public float batchDrop_WallSpawn_Timer_Increment;
    public float batchDrop_WallSpawn_Timer_Current;
    public float batchDrop_WallSpawn_Timer_Min;
    public int batchDrop_WallSpawn_WallCount_Start;
    public int batchDrop_WallSpawn_WallCount_Increment;
    public int batchDrop_WallSpawn_WallCount_Current;
    public int batchDrop_WallSpawn_WallCount_Max;

	void Start ()
	{
		managerObject = GameObject.FindWithTag ("Managers");
        batchDrop_WallSpawn_Timer_Current = batchDrop_WallSpawn_Timer_Start;
        batchDrop_WallSpawn_WallCount_Current = batchDrop_WallSpawn_WallCount_Start;
		ResetGameOverTimer ();
		levelUpInputPauseTimerCountdown = levelUpInputPauseTimerLength;
		wallMoveSpeedCurrent = wallMoveSpeedStart;
		wallMoveSpawnTimerCurrent = wallMoveSpawnTimerStart;
		wallMoveDropSpeedCurrent = wallMoveDropSpeedStart;
		// Must follow the assignment above so the spawn manager starts with the same interval as
		// wallMoveSpawnTimerCurrent.
		GameObject.FindWithTag ("WallSpawnManager").GetComponent<ln_Wall_Spawn_Manager> ().wallSpawnTimerReset = wallMoveSpawnTimerCurrent;
		gameState = "PlayerIsAlive";
	}

	void Update()
	{
		// "f0" prints the integer with no decimals.
		gameScoreText.text = gameScore.ToString ("f0");
		multiplierScoreText.text = "x" + multiplierScore.ToString ("f0");

		//deactivates firing buttons while level up is in progress
		if (levelUpInProgress) {
			levelUpInputPauseTimerCountdown -= Time.deltaTime;
			if (levelUpInputPauseTimerCountdown <= 0f) {
				// Reloads the countdown so every later level up pauses for the full length.
				levelUpInputPauseTimerCountdown = levelUpInputPauseTimerLength;
				levelUpInProgress = false;
			}
		}

		if (gameState == "PlayerIsDead") {
			if (gameOverTimer > 0f) {
				gameOverTimer -= Time.deltaTime;
			}
			// With gameOverTimerReset 2, end-game actions start about two seconds after death, and
			// the elapsed time passed is truncated to whole seconds.
			if (gameOverTimer <= 0f) {
				gameObject.GetComponent<endGame_Actions> ().Trigger_EndGame_Actions (gameScore, (int)gameTime); //triggers animation, sounds, etc.
			}
		} else {
			// Only counts while alive, so the post-death delay is not included in the reported
			// time.
			gameTime += Time.deltaTime;
		}

		// LevelUp zeroes the counter and raises the target, so one crossing yields one level up.
		if (wallsDestroyedCounter >= wallsDestroyedTargetToTriggerLevelUp) {
			LevelUp ();
		}
	}

	public void GameScoreUpdate()
	{
		scoreTitleObject.GetComponent<ln_GameTitle_Behaviour>().ScoreTitle_Enable();
		scoreTextObject.GetComponent<ln_GameScore_Behaviour>().ScoreText_FlashBright();
	}

	/// <summary>
	/// Before each step, a capped setting is compared with its bound, so it can pass the bound by
	/// up to one increment. For example, min 1, increment 0.4 and current 1.2 give 0.8.
	/// </summary>
	public void LevelUp()
	{
        //increment batch drop wall spawner settings
        if (batchDrop_WallSpawn_Timer_Current > batchDrop_WallSpawn_Timer_Min) {
            batchDrop_WallSpawn_Timer_Current -= batchDrop_WallSpawn_Timer_Increment;
        }
        if (batchDrop_WallSpawn_WallCount_Current < batchDrop_WallSpawn_WallCount_Max) {
            batchDrop_WallSpawn_WallCount_Current += batchDrop_WallSpawn_WallCount_Increment;
        }

		GameObject[] buttonsForFiringObjectArray = GameObject.FindGameObjectsWithTag ("firebutton");
		foreach (GameObject firingButton in buttonsForFiringObjectArray) {
			// Every firing button is disabled for one second.
			firingButton.GetComponent<ln_Button_Firing>().TempDisableButton(1.0f); //time is seconds to disable
		}

		GameObject.FindWithTag("WallSpawnManager").GetComponent<ln_Wall_Spawn_Manager>().wallSpawnTimer += 1;

		//fireburst
		if (GameObject.FindWithTag ("Player") != null) {
			Vector3 fireburstSpawnPosition = GameObject.FindWithTag ("Player").transform.position;
			fireburstObject = Instantiate (fireburstPrefab, fireburstSpawnPosition, Quaternion.identity);
			fireburstObject.transform.rotation = GameObject.Find ("ln_Ground").transform.rotation;
		}
		GameObject.FindWithTag ("UIManager").GetComponent<ln_UI_Manager> ().LevelUpNotificationAppear ();

		//rota increments
		switch (levelUpRotaValue) {
		// With rota 0, this level raises wall speed; with 1 it shortens the spawn timer; with 2 it
		// raises drop speed.
		case 0:
			//wall speed
			if (wallMoveSpeedCurrent < wallMoveSpeedMax) {
				wallMoveSpeedCurrent += wallMoveSpeedIncrement;
			}
			break;
		case 1:
			//wall spawn time
			if (wallMoveSpawnTimerCurrent > wallMoveSpawnTimerMin) {
				wallMoveSpawnTimerCurrent -= wallMoveSpawnTimerIncrement;
				// Only the spawn timer change is sent to the spawn manager here. Wall speed
				// reaches walls through the loops below, and drop speed is just stored in this
				// component.
				GameObject.FindWithTag("WallSpawnManager").GetComponent<ln_Wall_Spawn_Manager>().wallSpawnTimerReset = wallMoveSpawnTimerCurrent;
			}
			break;
		case 2:
			//wall drop speed
			if (wallMoveDropSpeedCurrent < wallMoveDropSpeedMax) {
				wallMoveDropSpeedCurrent += wallMoveDropSpeedIncrement;
			}
			break;
		}
		//increment level up rota
		levelUpRotaValue += 1;
		if (levelUpRotaValue > 2) {
			levelUpRotaValue = 0;
		}
		//level increments
		gameLevel += 1;
		// gameLevel is incremented first, so this runs when reaching levels 2 to 6, five level ups
		// in all.
		if (gameLevel < 7) { //6 max feature levels
			GameObject[] hudObjectArray = GameObject.FindGameObjectsWithTag ("firebutton");
			foreach (GameObject hudButton in hudObjectArray) {
				hudButton.GetComponent<ln_Button_Appearance> ().MakeButtonActive ();
			}
		}
		//object velocity increments
		GameObject[] wallObjectArray = GameObject.FindGameObjectsWithTag ("wall");
		// Every live wall and spawner gets the current wall speed on each level up, even when this
		// level advanced a different setting.
		foreach (GameObject wall in wallObjectArray) {
			wall.GetComponent<ln_Wall_Behaviour> ().wallMoveSpeed = wallMoveSpeedCurrent;
		}
		GameObject[] wallSpawnerObjectArray = GameObject.FindGameObjectsWithTag ("WallSpawner");
		foreach (GameObject wallSpawner in wallSpawnerObjectArray) {
			wallSpawner.GetComponent<ln_Wall_Spawner_Behaviour>().wallSpawnerSpeed = wallMoveSpeedCurrent;
		}
		//walls destroyed targets
		wallsDestroyedCounter = 0;
		wallsDestroyedTargetToTriggerLevelUp += wallsDestroyedIncrementForNextLevelUp;
		//achievement unlock
		if (gameLevel == 6) {
			managerObject.GetComponent<achievement_Manager> ().Update_Achievements (10); //achievement unlocked via SteamWorks
		}
	}

	/// <summary>
	/// Start calls this, and it is public so other components can reload the death delay.
	/// </summary>
	public void ResetGameOverTimer () {
		gameOverTimer = gameOverTimerReset;
	}
}
