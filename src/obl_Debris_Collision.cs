/*
 * Ends the run when debris hits the Player. It marks the player dead, swaps the camera jitter for
 * a death spin centred on the player, and spawns an explosion. It then plays the explosion clip
 * and destroys both the player and the debris.
 */
using UnityEngine;

public class obl_Debris_Collision : MonoBehaviour {

    GameObject gameplayManagerObject;
    GameObject audioManagerObject;
    GameObject playerDeathExplosionObject;
    public GameObject playerDeathExplosionPrefab;

	void Start () {
        gameplayManagerObject = GameObject.FindWithTag("Managers"); 
        audioManagerObject = GameObject.FindWithTag("AudioManager");
	}
	
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            // Clearing isPlayerAlive stops the orbit in obl_Player_Movement and starts the
            // game-over countdown in obl_Gameplay_Manager.
            gameplayManagerObject.GetComponent<obl_Gameplay_Manager>().isPlayerAlive = false;
            Camera.main.GetComponent<camera_Jitter>().isCameraJitterActive = false;
            Camera.main.GetComponent<camera_DeathSpin>().TriggerCameraDeathSpin(collision.transform.position);


            playerDeathExplosionObject = (GameObject)Instantiate(playerDeathExplosionPrefab, transform.position, Quaternion.identity);
            audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<obl_AudioList>().clipPlayerDeathExplosion,false,1);


            Destroy(collision.gameObject);
            Destroy(gameObject);
        }
    }
}
