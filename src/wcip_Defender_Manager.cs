using UnityEngine;

public class wcip_Defender_Manager : MonoBehaviour {

	GameObject gameplayManagerObject;

	GameObject defenderObject;
	public GameObject defenderPrefab;

	public GameObject backgroundObject;
	public GameObject[] uiObjects;



	// Use this for initialization
	void Start () {

		//Set Variables
		gameplayManagerObject = GameObject.FindWithTag("Managers");

		//Spawn Defender
		SpawnDefenders (1);
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown ("u")) {
			GameObject.FindGameObjectsWithTag ("Defender");
		}
	}

	//Spawn Defenders
	public void SpawnDefenders (int amountToSpawn) {

		//Spawn Defenders
		for (int spawnCount = 0; spawnCount < amountToSpawn; spawnCount++) {

			//Random Horizontal Defender Position
			float defenderPos = Random.Range (-4f, 5f);

			//If Legion Gamemode, Spawn Anywhere
			if (gameplayManagerObject.GetComponent<wcip_Gameplay_Manager>().gameType == wcip_Gameplay_Manager.GameType.legion) {
				// In legion mode the defender appears at a random x from -4 to 5, at y = -10.
				defenderObject = Instantiate(defenderPrefab, new Vector3(defenderPos, -10, 0), Quaternion.identity);	
			}

			//If Otherwise, Spawn In Middle
			else if (gameplayManagerObject.GetComponent<wcip_Gameplay_Manager>().gameType != wcip_Gameplay_Manager.GameType.legion) {
				defenderObject = Instantiate(defenderPrefab, new Vector3(0, -10, 0), Quaternion.identity);	
			}
		}
	}

	//Check If All Defenders Are Destroyed
	public void CheckForDefenders (GameObject destroyedDefender) {

		//If Legion Mode
		if (gameplayManagerObject.GetComponent<wcip_Gameplay_Manager>().gameType == wcip_Gameplay_Manager.GameType.legion) {

			//Store Amount Of Player Defenders Remaining
			int playerDefenderCount = 0;
			// Every defender tagged "Defender" is counted, including ones waiting to be destroyed;
			// the caller relies on the inactive flag to exclude them.
			GameObject[] defenderObjects = GameObject.FindGameObjectsWithTag("Defender");
			foreach (GameObject defenderObject_Check in defenderObjects) {
				if (defenderObject_Check.GetComponent<wcip_Defender_Behaviour>().isDefenderActive == true) {
					playerDefenderCount += 1;
				}
			}

			if (playerDefenderCount == 0) {
				Debug.Log ("No Defenders");

				//Wave Complete
				gameplayManagerObject.GetComponent<wcip_Gameplay_Manager>().TriggerWaveNotification(false, "");
				// In legion mode, destroying every defender counts as winning the wave.
				gameplayManagerObject.GetComponent<wcip_Gameplay_Manager>().waveComplete = true;
			}
		}

		//If Original Gamemode
		else {
			// In the original mode, losing the single defender ends the game.
			GameObject.FindWithTag("Managers").GetComponent<wcip_Gameplay_Manager>().isPlayerDead = true;
		}
	}


	//Background
	public void FlashBackground () {
		backgroundObject.GetComponent<simpleColourFlash>().TriggerColourFlash();
	}

	//UI
	public void ShakeUI () {
		for (int uiCount = 0; uiCount < uiObjects.Length; uiCount++) {
			// Every entry in uiObjects must have a ui_SimpleShake component.
			uiObjects[uiCount].GetComponent<ui_SimpleShake>().StartShake(5f);
		}
	}
}
