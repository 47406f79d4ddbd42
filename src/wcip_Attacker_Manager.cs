using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Owns every attacker as a child, so moving this object moves the whole formation in single steps.
/// </summary>
public class wcip_Attacker_Manager : MonoBehaviour {

	//-----Attacker Manager-----

	GameObject gameplayManagerObject;
	GameObject audioManagerObject;

	GameObject attackerObject;
	public GameObject attackerPrefab;

	/// <summary>
	/// attackerList keeps every attacker for the whole scene; the alive and dead lists are rebuilt
	/// as scratch lists before each use.
	/// </summary>
	List<GameObject> attackerList = new List<GameObject>();
	List<GameObject> attackerList_Alive = new List<GameObject>();
	List<GameObject> attackerList_Dead = new List<GameObject>();
	Vector3 attacker_SpawnPosition;

	GameObject attackerSpawnEffectObject;
	public GameObject attackerSpawnEffectPrefab;

	[Header("Moving")]
	public AnimationCurve move_DelayTimer_Curve;
	public float move_DelayTimer_Min;
	public float move_DelayTimer_Max;
	float move_DelayTimer_IncrementValue;
	float move_DelayTimer_Reset;
	float move_DelayTimer_Current;

	/// <summary>
	/// Either 1 (right) or -1 (left); the edge tests in Attacker_Move compare against exactly these
	/// values.
	/// </summary>
	float moveDirection = 1;

	float posScreenXLeft;
	float posScreenXRight;

	[Header("Firing")]
	public AnimationCurve fire_DelayTimer_Curve;
	public float fire_DelayTimer_Min;
	public float fire_DelayTimer_Max;
	float fire_DelayTimer_IncrementValue;
	float fire_DelayTimer_Reset;
	float fire_DelayTimer_Current;

	GameObject attackerBulletObject;
	public GameObject attackerBulletPrefab;

	[Header("Legion")]
	List<string> keyboardList = new List<string> {
		"q", "w", "e", "r", "t", "y", "u", "i", "o", "p",
		"a", "s", "d", "f", "g", "h", "j", "k", "l",
		"z", "x", "c", "v", "b", "n", "m"
	};


		
	// Use this for initialization
	void Start () {
		gameplayManagerObject = GameObject.FindWithTag("Managers");
		audioManagerObject = GameObject.FindWithTag("AudioManager");

		if (gameplayManagerObject.GetComponent<wcip_Gameplay_Manager>().gameType == wcip_Gameplay_Manager.GameType.legion) {

			//Spawn 26 Attackers In Three Rows At The Top
			for (int attackerCount = 0; attackerCount < keyboardList.Count; attackerCount++) {
				
				//Attacker Position
				if (attackerCount < 10) {
					// Top row of 10 spaced 2 apart: x from -10 to 8 at y = 8. Index 0 gets the key
					// "q".
					attacker_SpawnPosition = new Vector3((attackerCount*2)-10, 8, 0);
				} else if (attackerCount >= 10 && attackerCount < 19) {
					// The second row of 9 is shifted by 0.5 so keys line up like a keyboard, x
					// from -9.5 to 6.5.
					attacker_SpawnPosition = new Vector3(((attackerCount-10)*2)-10+0.5f, 5.5f, 0);
				} else if (attackerCount >= 19) {
					// The third row of 7 is shifted by 1, x from -9 to 3.
					attacker_SpawnPosition = new Vector3(((attackerCount-19)*2)-10+1, 3, 0);
				}

				//Spawn Attacker
				SpawnAttacker(attacker_SpawnPosition, attackerCount);
			}
		} else {

			//Spawn 28 Attackers In A Grid
			for (int attackerCount = 0; attackerCount < 7; attackerCount++) {
				// 7 columns by 4 rows: x from -10 to 2, y at 3, 5.5, 8 and 10.5.
				for (int attackerCount2 = 0; attackerCount2 < 4; attackerCount2++) {

					//Attacker Position
					Vector3 attacker_GridPosition = new Vector3((attackerCount*2)-10, attackerCount2*2.5f+3, 0);

					//Spawn Attacker
					int attackerCount_Legion = 0; //Not Required In Original Gamemode - Placeholder
					// Every grid attacker gets keyBind "q"; the key is only read in legion mode.
					SpawnAttacker(attacker_GridPosition, attackerCount_Legion);

				}
			}
		}

		// The move and fire reset timers stay at 0 until Peace_SpawnNewWave sets them, so the
		// attackers move and fire every frame until then.
		gameplayManagerObject.GetComponent<wcip_Gameplay_Manager>().UpdateWavesUI(0);
	}
	
	// Update is called once per frame
	void Update () {

		// All movement and firing stops while a wave is marked complete.
		if (gameplayManagerObject.GetComponent<wcip_Gameplay_Manager>().waveComplete == false) {

			//Countdown Before Attackers Move Position
			move_DelayTimer_Current -= Time.deltaTime;

			//Attackers Move 
			if (move_DelayTimer_Current <= 0) {
				Attacker_Move();
				// Reset to a fixed value rather than adding it, so time that overran past zero is
				// thrown away.
				move_DelayTimer_Current = move_DelayTimer_Reset;
			}

			//If Original Game Type
			if (gameplayManagerObject.GetComponent<wcip_Gameplay_Manager>().gameType != wcip_Gameplay_Manager.GameType.legion) {

				//Countdown Before Attacker Fires
				fire_DelayTimer_Current -= Time.deltaTime;

				//An Attacker Fires
				if (fire_DelayTimer_Current <= 0) {
					Attacker_Fire();
					fire_DelayTimer_Current = fire_DelayTimer_Reset;
				}

			}
		}
	}

	//Spawn Attackers
	void SpawnAttacker (Vector3 attacker_Position, int attackerCount) {
		attackerObject = Instantiate(attackerPrefab, attacker_Position, Quaternion.identity);
		// worldPositionStays is false, so the spawn position counts as local to the manager.
		attackerObject.transform.SetParent(transform.gameObject.transform, false);

		//Add To List
		attackerList.Add(attackerObject);

		//Apply Attacker Key Bind
		attackerObject.GetComponent<wcip_Attacker_Behaviour>().keyBind = keyboardList[attackerCount];
	}

	//Attackers Move Across & Down
	void Attacker_Move () {

		// Starting at -1 and 1 means an edge counts only when an alive attacker lies beyond x =
		// ±1. Because of the else-if, one attacker can set at most one side.
		float leftAttackerXPosition = -1; //Attackers Move Towards Left Screen Edge
		float rightAttackerXPosition = 1; //Attackers Move Towards Right Screen Edge

		// Only the x values are used; the y and depth of the screen point have no effect.
		Vector3 screenMinBounds = Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)); //Bottom Left
		Vector3 screenMaxBounds = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,0,0)); //Bottom Right

		posScreenXLeft = screenMinBounds.x;
		posScreenXRight = screenMaxBounds.x;

			//Which Alive Attacker Is Closest To Each Side Of The Screen
			for (int attackerCount = 0; attackerCount < attackerList.Count; attackerCount++) {
				if (attackerList[attackerCount].GetComponent<wcip_Attacker_Behaviour>().isAttackerAlive == true) {
					if (attackerList[attackerCount].transform.position.x < leftAttackerXPosition) {
						leftAttackerXPosition = attackerList[attackerCount].transform.position.x;
					} else if (attackerList[attackerCount].transform.position.x > rightAttackerXPosition) {
						rightAttackerXPosition = attackerList[attackerCount].transform.position.x;
					}
				}
			}

			//Left Or Right Screen Edge Is Hit
			if ((leftAttackerXPosition < posScreenXLeft+2 && moveDirection == -1) || (rightAttackerXPosition > posScreenXRight-2 && moveDirection == 1)) {
				ChangeAttackerDirection();

				//If Original Game Type
				if (gameplayManagerObject.GetComponent<wcip_Gameplay_Manager>().gameType != wcip_Gameplay_Manager.GameType.legion) {
					Attacker_Move_Down ();
				}
			}

			//Attackers Move
			else {
				// Each step moves one world unit along the manager's right axis.
				transform.position += transform.right * moveDirection;

				//Play Sound
				audioManagerObject.GetComponent<AudioManager>().PlaySingle (audioManagerObject.GetComponent<wcip_AudioList>().clipAttackerMove);
			}

			
		}

	//Attackers Change Direction
	void ChangeAttackerDirection () {
		moveDirection *= -1;
	}

	//Attackers Move Down
	void Attacker_Move_Down () {
		transform.position += transform.up * -1;

		//Play Sound
		audioManagerObject.GetComponent<AudioManager>().PlaySingle (audioManagerObject.GetComponent<wcip_AudioList>().clipAttackerMove);

		//Adjust Moving Speed (Faster As The Attackers Get Closer To The Bottom Of The Screen)
		if (move_DelayTimer_Reset > move_DelayTimer_Min) {
			// The step is (Max - Min) / waveNumber_Total. For example, Max 1, Min 0.2 and 4 waves
			// give 0.2 less per descent. The value is then clamped to Min.
			move_DelayTimer_IncrementValue = (move_DelayTimer_Max-move_DelayTimer_Min)/gameplayManagerObject.GetComponent<wcip_Gameplay_Manager>().waveNumber_Total;
			move_DelayTimer_Reset -= move_DelayTimer_IncrementValue;
			if (move_DelayTimer_Reset < move_DelayTimer_Min) {
				move_DelayTimer_Reset = move_DelayTimer_Min;
			}
		}
	}





	//Attacker Fires
	void Attacker_Fire () {

		//Random Alive Attacker Fires
		attackerList_Alive.Clear();
		// Dead attackers are skipped so a hidden one never fires.
		for (int attackerCount = 0; attackerCount < attackerList.Count; attackerCount++) {
			if (attackerList[attackerCount].GetComponent<wcip_Attacker_Behaviour>().isAttackerAlive == true) {
				attackerList_Alive.Add(attackerList[attackerCount]);
			}
		}

		if (attackerList_Alive.Count > 0) {
			int randomAttacker = Random.Range(0, attackerList_Alive.Count);
			attackerList_Alive[randomAttacker].GetComponent<wcip_Attacker_Behaviour>().Attacker_Fires ();
		}
	}



	//Check If All Attackers Are Destroyed
	public void CheckAttackerCount () {

		//Count All Alive Attackers
		int attackerCount = 0;
		// Counts only; nothing in this loop changes an attacker.
		for (int attackerIndex = 0; attackerIndex < attackerList.Count; attackerIndex++) {
			if (attackerList[attackerIndex].GetComponent<wcip_Attacker_Behaviour>().isAttackerAlive == true) {
				attackerCount += 1;
			}
		}

		//All Attackers Destroyed, Go To Next Wave
		if (attackerCount == 0) {
			// Moves the formation back to its start before the next wave re-enables the attackers.
			gameObject.transform.position = Vector3.zero;

			if (gameplayManagerObject.GetComponent<wcip_Gameplay_Manager>().gameType == wcip_Gameplay_Manager.GameType.legion) {
				// In legion mode, losing every attacker ends the player's run rather than the
				// wave.
				gameplayManagerObject.GetComponent<wcip_Gameplay_Manager>().isPlayerDead = true;
			}
				
			//If Original Default Gameplay
			else if (gameplayManagerObject.GetComponent<wcip_Gameplay_Manager>().gameType != wcip_Gameplay_Manager.GameType.legion) {
				gameplayManagerObject.GetComponent<wcip_Gameplay_Manager>().TriggerWaveNotification(false, "");
				gameplayManagerObject.GetComponent<wcip_Gameplay_Manager>().waveComplete = true;
			}
		}
	}


	//Peace - Spawn New Wave
	public void Peace_SpawnNewWave () {

		//Set Timer Difficulty Based On Wave Amount (Needs To Run Slower at longer wave amounts)
		move_DelayTimer_IncrementValue = (move_DelayTimer_Max-move_DelayTimer_Min)/gameplayManagerObject.GetComponent<wcip_Gameplay_Manager>().waveNumber_Total;
		// Wave 1 starts at Max and each later wave is faster by one step. For example, Max 1, Min
		// 0.2, 4 waves and wave 3 give 1 - 0.2 × 2 = 0.6. The value is then clamped to Min.
		move_DelayTimer_Reset = move_DelayTimer_Max - move_DelayTimer_IncrementValue * (gameplayManagerObject.GetComponent<wcip_Gameplay_Manager>().waveNumber_Current-1);
		if (move_DelayTimer_Reset < move_DelayTimer_Min) {
			move_DelayTimer_Reset = move_DelayTimer_Min;
		}
		Debug.Log ("Wave: " + gameplayManagerObject.GetComponent<wcip_Gameplay_Manager>().waveNumber_Current + "  ---  MOVE..   Min: " + move_DelayTimer_Min + "  :  Max: " + move_DelayTimer_Max + "  :  Reset: " + move_DelayTimer_Reset);


		//Set Fire Difficulty Based On Wave Amount (Needs To Run Faster at longer wave amounts)
		fire_DelayTimer_IncrementValue = (fire_DelayTimer_Max-fire_DelayTimer_Min)/gameplayManagerObject.GetComponent<wcip_Gameplay_Manager>().waveNumber_Total;
		// The same formula sets the firing interval, so higher waves fire more often.
		fire_DelayTimer_Reset = fire_DelayTimer_Max - fire_DelayTimer_IncrementValue * (gameplayManagerObject.GetComponent<wcip_Gameplay_Manager>().waveNumber_Current-1);
		if (fire_DelayTimer_Reset < fire_DelayTimer_Min) {
			fire_DelayTimer_Reset = fire_DelayTimer_Min;
		}
		Debug.Log ("Wave: " + gameplayManagerObject.GetComponent<wcip_Gameplay_Manager>().waveNumber_Current + "  ---  FIRE..   Min: " + fire_DelayTimer_Min + "  :  Max: " + fire_DelayTimer_Max + "  :  Reset: " + fire_DelayTimer_Reset);


		//Enable Dormant Attackers
		for (int attackerCount = 0; attackerCount < attackerList.Count; attackerCount++) {
			// Every attacker comes back, including ones the defender destroyed by contact.
			attackerList[attackerCount].GetComponent<wcip_Attacker_Behaviour>().Enable_Attacker();
		}


		//Steam Achievements
		if (GameObject.FindWithTag ("SteamManager") != null) {

			//Peace Survivor
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "wcip_GameScene_Peace" && gameplayManagerObject.GetComponent<wcip_Gameplay_Manager>().waveNumber_Current == 5) {
				// Fires only when the tagged manager exists, the active scene has that exact name,
				// and the player is on wave 5.
				gameplayManagerObject.GetComponent<achievement_Manager>().Update_Achievements(33);
			}
		}

	}


	//Legion - Reset Single Attacker
	public void Legion_ReviveSingleAttacker () {

		// The dead list is rebuilt here so it matches the current alive flags.
		attackerList_Dead.Clear();
		for (int attackerCount = 0; attackerCount < attackerList.Count; attackerCount++) {
			if (attackerList[attackerCount].GetComponent<wcip_Attacker_Behaviour>().isAttackerAlive == false) {
				attackerList_Dead.Add(attackerList[attackerCount]);
			}
		}

		//Select A Random Attacker That Is Disabled
		if (attackerList_Dead.Count > 0) {

			bool isLooping = false;
			// Keeps picking until a dead attacker passes the x test, dropping each one that fails.
			// If none passes, none is revived.
			while (isLooping == false && attackerList_Dead.Count > 0) {
				int randomAttacker = Random.Range(0, attackerList_Dead.Count);
				// Uses the screen edges stored by the last Attacker_Move, with a margin of 2 on each
				// side.
				if (attackerList_Dead[randomAttacker].transform.position.x > posScreenXLeft+2 && attackerList_Dead[randomAttacker].transform.position.x < posScreenXRight-2) {
					attackerList_Dead[randomAttacker].GetComponent<wcip_Attacker_Behaviour>().Enable_Attacker();

					//Reset Its Position & Spawn An Effect
					Vector3 randomAttackerPosition = attackerList_Dead[randomAttacker].transform.position + new Vector3(0,0,0.2f);
					attackerSpawnEffectObject = Instantiate(attackerSpawnEffectPrefab, randomAttackerPosition, Quaternion.identity);
					isLooping = true;
				} else {
					attackerList_Dead.RemoveAt(randomAttacker);
				}
			}
		}
	}
}
