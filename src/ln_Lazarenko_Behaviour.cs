/*
 * Handles the player's death. A 2D collision with any wall-tagged object calls PlayerDeath, which
 * sets the gameplay manager's state to "PlayerIsDead", hides the HUD buttons and score display,
 * and resets the multiplier. It also stops the music, spawns a death explosion, and returns the
 * player to where it started. Managers are found by tag once in Start, so they must already exist
 * in the scene when this component starts.
 */
using UnityEngine;

public class ln_Lazarenko_Behaviour : MonoBehaviour
{
	GameObject gameplayManagerObject;
	GameObject audioManagerObject;
	GameObject multiplierEffectsManagerObject;
	public GameObject scoreTitleObject;
	public GameObject scoreTextObject;
	Vector3 initialPosition;
	GameObject playerDeathExplosionObject;
	public GameObject playerDeathExplosionPrefab;
	public GameObject[] hudButtonObjectArray;

	// Start is called before the first frame update
	void Start ()
	{
		gameplayManagerObject = GameObject.FindWithTag ("GameplayManager");
		audioManagerObject = GameObject.FindWithTag ("AudioManager");
		multiplierEffectsManagerObject = GameObject.FindWithTag ("MultiplierEffectsManager");
		// The position captured here is where every death sends the player back.
		initialPosition = transform.position;
	}

	void OnCollisionEnter2D (Collision2D otherObject) {
		if (otherObject.gameObject.tag == "wall") {
			PlayerDeath ();
		}
	}

	public void PlayerDeath () {
		// This state starts the gameplay manager's game-over countdown and stops its play-time
		// count.
		gameplayManagerObject.GetComponent<ln_Gameplay_Manager> ().gameState = "PlayerIsDead";
		for (int i = 0; i < hudButtonObjectArray.Length; i++) {
			hudButtonObjectArray [i].GetComponent<ln_Button_Appearance> ().ButtonDisappear ();
		}
		scoreTitleObject.GetComponent<ln_GameTitle_Behaviour>().ScoreTitle_Disable();
		scoreTextObject.GetComponent<ln_GameScore_Behaviour>().ScoreText_Disable();
		multiplierEffectsManagerObject.GetComponent<ln_Multiplier_Effects_Manager> ().Reset_Multiplier ();
		audioManagerObject.GetComponent<AudioManager> ().musicSource.Stop ();
		// The explosion is spawned at the death position before the player is moved back; swapping
		// the order would place it at the start point.
		playerDeathExplosionObject = Instantiate (playerDeathExplosionPrefab, transform.position, Quaternion.identity);
		multiplierEffectsManagerObject.GetComponent<ln_Multiplier_Effects_Manager> ().Reset_Multiplier ();
		transform.position = initialPosition;
		// With gravity and velocity at zero the player stays put at its start position;
		// PlayerGravityOn restores a scale of 4.
		gameObject.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
		PlayerGravityOff ();
	}

	public void PlayerGravityOff () {
		gameObject.GetComponent<Rigidbody2D> ().gravityScale = 0f;
	}

	public void PlayerGravityOn () {
		gameObject.GetComponent<Rigidbody2D> ().gravityScale = 4f;
	}
}
