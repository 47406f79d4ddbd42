/*
 * Drives one attacker and reads the game mode and shared flags from the object tagged "Managers".
 * In legion mode the player fires this attacker with its own keyBind key, limited by a cooldown. A
 * hit from a defender bullet plays an explosion and shockwave, shakes the camera, scores outside
 * legion, and then hides the attacker. The attacker manager then checks whether any attackers are
 * left. Attackers are hidden, not destroyed, so they stay in the manager's list and
 * Enable_Attacker can bring them back.
 */
using UnityEngine;

public class wcip_Attacker_Behaviour : MonoBehaviour {

	GameObject gameplayManagerObject;
	GameObject audioManagerObject;
	GameObject explosionObject;
	public GameObject explosionPrefab;
	GameObject shockwaveObject;
	public GameObject shockwavePrefab;
	public int scoreValue;

	GameObject attackerBulletObject;
	public GameObject attackerBulletPrefab;

	public bool isAttackerAlive = true;


	[Header("Legion")]
	public string keyBind;
	public GameObject attacker_KeyBind_Text;
	/// <summary>
	/// Starts at 0, so the first key press fires at once.
	/// </summary>
	float legion_FireDelayTimer_Current;
	public float legion_FireDelayTimer_Reset;
	bool firstAttackerUsedIsIdentified;



	// Use this for initialization
	void Start () {
		gameplayManagerObject = GameObject.FindWithTag("Managers");
		audioManagerObject = GameObject.FindWithTag("AudioManager");

		if (gameplayManagerObject.GetComponent<wcip_Gameplay_Manager>().gameType == wcip_Gameplay_Manager.GameType.legion) {
			// The manager sets keyBind right after Instantiate, which happens before this Start
			// runs, so the label shows the assigned letter.
			attacker_KeyBind_Text.GetComponent<TextMesh>().text = keyBind;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (gameplayManagerObject.GetComponent<wcip_Gameplay_Manager>().gameType == wcip_Gameplay_Manager.GameType.legion && isAttackerAlive == true) {

			//Countdown Before Attacker Fires
			if (legion_FireDelayTimer_Current > 0) {
				legion_FireDelayTimer_Current -= Time.deltaTime;
			}

			// The key is only checked once the countdown has run out. With a reset of 0.5, a key
			// press fires at most once every half second.
			if (legion_FireDelayTimer_Current <= 0) {
				if (Input.GetKeyDown(keyBind)) {
					Attacker_Fires();
					legion_FireDelayTimer_Current = legion_FireDelayTimer_Reset;
				}
			}
		}
	}

	//2D Collision
	void OnTriggerEnter2D(Collider2D otherObject) {

		//If Hit By Defender Bullet
		if (otherObject.tag == "defenderBullet") {
			explosionObject = Instantiate(explosionPrefab, transform.position, Quaternion.identity);
			audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<wcip_AudioList>().clipExplosionDeath);

			//Update Scores
			if (gameplayManagerObject.GetComponent<wcip_Gameplay_Manager>().gameType != wcip_Gameplay_Manager.GameType.legion) {
				// In legion the player controls the attackers, so kills score nothing here; legion
				// points come from defender hits and deaths.
				GameObject.FindWithTag("Managers").GetComponent<wcip_Gameplay_Manager>().UpdateScores(scoreValue);
			}

			//Camera Shake Effect
			Camera.main.GetComponent<camera_Bounce>().TriggerCameraBounce(0.25f, 0.5f);

			//Shockwave Effect
			shockwaveObject = Instantiate(shockwavePrefab, transform.position + new Vector3(0,0,1), Quaternion.identity);
			shockwaveObject.GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 1);

			//Destroy Defender Bullet
			Destroy(otherObject.gameObject);
			// This must run before CheckAttackerCount below, which counts attackers by
			// isAttackerAlive. Otherwise the last attacker would still be counted and the wave
			// would not end.
			Destroy_Attacker ();

			//Check If There Are Any Attackers Remaining
			GameObject.FindWithTag("AttackerManager").GetComponent<wcip_Attacker_Manager>().CheckAttackerCount();
		}
	}

	//Attacker Fires
	public void Attacker_Fires () {
		//Spawn Bullet & Trigger Colour Flash
		attackerBulletObject = Instantiate(attackerBulletPrefab, transform.position, Quaternion.identity);
		// Needs a simpleColourFlash component on the same object.
		gameObject.GetComponent<simpleColourFlash>().TriggerColourFlash();

		//Play Sound
		audioManagerObject.GetComponent<AudioManager>().PlaySingle (audioManagerObject.GetComponent<wcip_AudioList>().clipAttackerShoot);

		//singleAttackerAchievement - Flag It When Two Attackers Shoot
		if (string.IsNullOrEmpty(gameplayManagerObject.GetComponent<wcip_Gameplay_Manager>().singleAttackerID)) {
			// The first shot records this key. A later shot from any other key clears the
			// achievement flag. Outside legion every attacker gets keyboardList[0], so the keys
			// always match there.
			gameplayManagerObject.GetComponent<wcip_Gameplay_Manager>().singleAttackerID = keyBind;
		} else {
			if (keyBind != gameplayManagerObject.GetComponent<wcip_Gameplay_Manager>().singleAttackerID) {
				gameplayManagerObject.GetComponent<wcip_Gameplay_Manager>().singleAttackerAchievementAvailable = false;
			}
		}
	}

	//Destroy Single Attacker
	public void Destroy_Attacker () {
		// Hiding the sprite and label and turning off the collider stops further hits and contact
		// with the defender, while the object stays available for revival.
		attacker_KeyBind_Text.GetComponent<MeshRenderer>().enabled = false;
		gameObject.GetComponent<SpriteRenderer>().enabled = false;
		gameObject.GetComponent<Collider2D>().enabled = false;

		// The manager's movement, firing and counting loops skip attackers with this false.
		isAttackerAlive = false;
	}

	//Enable Single Attacker
	public void Enable_Attacker () {
		gameObject.GetComponent<Collider2D>().enabled = true;
		gameObject.GetComponent<SpriteRenderer>().enabled = true;
		attacker_KeyBind_Text.GetComponent<MeshRenderer>().enabled = true;

		isAttackerAlive = true;
	}
}
