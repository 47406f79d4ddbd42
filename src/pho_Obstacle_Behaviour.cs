/*
 * An obstacle that scrolls left and is removed at x = -11. When it touches the Player, it kills
 * the player: it spawns a death effect at the player's position, plays the explode clip and
 * destroys both objects.
 */
using UnityEngine;

public class pho_Obstacle_Behaviour : MonoBehaviour {

    GameObject gameplayManagerObject;
    GameObject audioManagerObject;

    public float obstacle_MoveSpeed;

    GameObject phoenixDeathEffectObject;
    public GameObject phoenixDeathEffectPrefab;

	void Start () {
        gameplayManagerObject = GameObject.FindWithTag("Managers");
        audioManagerObject = GameObject.FindWithTag("AudioManager");
	}
	
	void Update () {
        transform.Translate(new Vector3(-1, 0, 0) * Time.deltaTime * obstacle_MoveSpeed);

        if(transform.position.x <= -11)
        {
            Destroy(gameObject);
        }
	}

    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            // The Player object must carry pho_Phoenix_Behaviour.
            collision.GetComponent<pho_Phoenix_Behaviour>().lifeValue_Current = 0;

            phoenixDeathEffectObject = (GameObject)Instantiate(phoenixDeathEffectPrefab, collision.transform.position, Quaternion.identity);
            audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<pho_AudioList>().clipPlayerExplode, false, 1);
            Destroy(collision.gameObject);

            // Clearing isPlayerAlive stops scoring and starts the game-over countdown in
            // pho_Gameplay_Manager.
            gameplayManagerObject.GetComponent<pho_Gameplay_Manager>().isPlayerAlive = false;

            Destroy(gameObject);
        }
    }
}
