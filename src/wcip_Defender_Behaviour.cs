/*
 * Controls one defender, which either follows player input or moves and fires by itself; in legion
 * mode it is always AI. It moves sideways, fires bullets on a cooldown, and loses a life to each
 * attacker bullet. Touching an attacker sets its lives to zero at once. When lives reach zero,
 * Update marks it inactive and tells the defender manager on the "Managers" object. It then spawns
 * effects, scores in legion, and destroys itself. Death is only handled in Update, so a fatal hit
 * takes effect on the following frame.
 */
using UnityEngine;

public class wcip_Defender_Behaviour : MonoBehaviour {

	GameObject gameplayManagerObject;
	GameObject audioManagerObject;

	public bool isDefenderActive;
	public int defender_Lives;
	public bool isPlayerControlled;

	[Header("Movement")]
	public float defender_MoveSpeed;
	public float defender_MoveDirection;
	/// <summary>
	/// Starts at 0, so the AI reverses direction on its first frame and then picks a random
	/// interval.
	/// </summary>
	private float changeDirectionTimer;

	[Header("Firing")]
	GameObject defender_BulletObject;
	public GameObject defender_BulletPrefab;
	/// <summary>
	/// Starts at 0, so the player may fire at once and the AI fires on its first frame.
	/// </summary>
	float fireDelayTimer_Current;
	public float fireDelayTimer_Reset;

	[Header("Lives")]
	public GameObject lifePrefab;
	GameObject lifeObject;
	GameObject explosionObject;
	public GameObject explosionPrefab;
	GameObject shockwaveObject;
	public GameObject shockwavePrefab;
	public int scoreValue_Hit;
	public int scoreValue_Destroyed;



	// Use this for initialization
	void Start () {

		//Initialise References
		gameplayManagerObject = GameObject.FindWithTag("Managers");
		audioManagerObject = GameObject.FindWithTag("AudioManager");

		//Create Life Icons Beneath Player
		for (float lifeCount = 0; lifeCount < 3; lifeCount ++) {
			// A float counter keeps the division exact: counts 0, 1 and 2 place icons at x −0.5, 0
			// and 0.5, 1.5 units below the defender.
			Vector3 temp = new Vector3(-0.5f + (lifeCount / 2), -1.5f,0);
			lifeObject = Instantiate(lifePrefab, transform.position + temp, Quaternion.identity);
			// Parenting makes the icons follow the defender and be destroyed with it.
			lifeObject.transform.parent = gameObject.transform;
			lifeObject.GetComponent<wcip_Life_Behaviour>().lifeValue = lifeCount +1;
		}

		//If Legion Gamemode, Defender Is AI Controlled
		if (gameplayManagerObject.GetComponent<wcip_Gameplay_Manager>().gameType == wcip_Gameplay_Manager.GameType.legion) {
			// This overrides the inspector value before the first Update, so a legion defender
			// never reads player input.
			isPlayerControlled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {

		//Player Control
		if (isPlayerControlled) {

			//Move
			Defender_Moves(Input.GetAxis("Horizontal"));

			//Fire Bullet
			if (fireDelayTimer_Current > 0) {
				// The timer only counts down while it is positive. Once it runs out, the key is
				// checked; GetKeyDown fires once per press, so holding the key does not autofire.
				fireDelayTimer_Current -= Time.deltaTime;
			} else if (fireDelayTimer_Current <= 0) {
				if (Input.GetKeyDown ("left ctrl")) {
					Defender_FiresBullet();
					audioManagerObject.GetComponent<AudioManager>().PlaySingle (audioManagerObject.GetComponent<wcip_AudioList>().clipDefenderShoot);
					gameObject.GetComponent<simpleColourFlash>().TriggerColourFlash ();
					fireDelayTimer_Current = fireDelayTimer_Reset;
				}
			}

		}

		//AI Control
		if (!isPlayerControlled) {

			//Move
			Defender_Moves(defender_MoveDirection);

			//Change Direction
			changeDirectionTimer -= Time.deltaTime;
			if (changeDirectionTimer <= 0) {
				defender_MoveDirection *= -1;
				// The next reversal comes after a random 1 to 6 seconds.
				changeDirectionTimer = Random.Range (1f, 6f);
			}

			//Keep Inside Screen Bounds
			Vector3 min = Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)); //Bottom Left Corner
			Vector3 max = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,0,0)); //Bottom Right Corner
			// A 5-unit margin inside the screen's left and right edges, measured at the bottom of
			// the screen.
			float leftBound = min.x + 5;
			float rightBound = max.x - 5;

			// Setting the direction outright, rather than flipping it, keeps the defender heading
			// inward. This holds even if a timed reversal has just pointed it outward.
			if (transform.position.x < leftBound) {
				defender_MoveDirection = 1;
			}
			if (transform.position.x > rightBound) {
				defender_MoveDirection = -1;
			}


			//Fire Bullet
			fireDelayTimer_Current -= Time.deltaTime;
			if (fireDelayTimer_Current <= 0) {
				Defender_FiresBullet();
				audioManagerObject.GetComponent<AudioManager>().PlaySingle (audioManagerObject.GetComponent<wcip_AudioList>().clipDefenderShoot);
				gameObject.GetComponent<simpleColourFlash>().TriggerColourFlash ();

				float fireSpeedMultiplier = Random.Range (2f, 6f);
				// The AI's delay is the reset value scaled by a random 2 to 6. For example, a
				// reset of 0.5 gives a gap of 1 to 3 seconds between shots.
				fireDelayTimer_Current = (fireDelayTimer_Reset * fireSpeedMultiplier);
			}

		}


		//If Out Of Lives, Destroy Defender
		if (defender_Lives <= 0) {
			// This is cleared before CheckForDefenders. The manager finds defenders by tag and
			// this object is still found until Destroy completes, so only this flag keeps it out
			// of the count of active defenders.
			isDefenderActive = false;
			// In legion, losing the last active defender ends the wave; otherwise the manager
			// marks the player dead.
			GameObject.FindWithTag("Managers").GetComponent<wcip_Defender_Manager>().CheckForDefenders(gameObject);

			explosionObject = Instantiate(explosionPrefab, transform.position, Quaternion.identity);

			//Shockwave Effect
			shockwaveObject = Instantiate(shockwavePrefab, transform.position, Quaternion.identity);

			//Update Score
			if (gameplayManagerObject.GetComponent<wcip_Gameplay_Manager>().gameType == wcip_Gameplay_Manager.GameType.legion) {
				GameObject.FindWithTag("Managers").GetComponent<wcip_Gameplay_Manager>().UpdateScores(scoreValue_Destroyed);
			}
			Destroy(gameObject);
		}
	}


	//2D Collision
	void OnTriggerEnter2D(Collider2D otherObject) {

		//If Hit By Attacker Bullet
		if (otherObject.tag == "attackerBullet") {
			shockwaveObject = Instantiate (shockwavePrefab, transform.position, Quaternion.identity);
			audioManagerObject.GetComponent<AudioManager>().PlaySingle (audioManagerObject.GetComponent<wcip_AudioList>().clipExplosionImpact);
			Camera.main.GetComponent<camera_Bounce>().TriggerCameraBounce(1f, 0.75f);

			//Lose Life
			defender_Lives -= 1;

			//Update Score
			if (gameplayManagerObject.GetComponent<wcip_Gameplay_Manager>().gameType == wcip_Gameplay_Manager.GameType.legion) {
				// Legion scores each hit on a defender, and its destruction is scored separately
				// on death.
				GameObject.FindWithTag("Managers").GetComponent<wcip_Gameplay_Manager>().UpdateScores(scoreValue_Hit);
			}

			//Background Flash & UI Shake
			gameplayManagerObject.GetComponent<wcip_Defender_Manager>().FlashBackground();
			gameplayManagerObject.GetComponent<wcip_Defender_Manager>().ShakeUI();      

			//Destroy Attacker Bullet
			Destroy(otherObject.gameObject);
		}

		else if (otherObject.tag == "Attacker") {
			shockwaveObject = Instantiate (shockwavePrefab, transform.position, Quaternion.identity);
			Camera.main.GetComponent<camera_Bounce>().TriggerCameraBounce(1f, 0.75f);
			// Any contact with an attacker costs every life; the death itself happens in the next
			// Update.
			defender_Lives = 0;

			//Background Flash & UI Shake
			gameplayManagerObject.GetComponent<wcip_Defender_Manager>().FlashBackground();
			gameplayManagerObject.GetComponent<wcip_Defender_Manager>().ShakeUI();      

			//Destroy Attacker
			otherObject.GetComponent<wcip_Attacker_Behaviour>().Destroy_Attacker ();
		}
	}

	//Defender Moves
	void Defender_Moves (float defender_MoveDirection) {
		// The parameter hides the field of the same name. The player passes axis input from −1 to
		// 1 and the AI passes its stored ±1, and both are scaled to units per second.
		transform.Translate(new Vector3(defender_MoveDirection,0,0) * Time.deltaTime * defender_MoveSpeed);
	}
		
	//Defender Fires
	void Defender_FiresBullet () {
		// The bullet starts at the defender's position, and its own behaviour moves it upward.
		defender_BulletObject = Instantiate(defender_BulletPrefab, transform.position, Quaternion.identity);
	}
}
