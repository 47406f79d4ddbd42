/*
 * A pickup that scrolls left. When the Player touches it, it restores the player's health, spawns
 * a shockwave, plays the collect clip, adds 10 points and extends the collection streak. If it
 * passes x = -11 uncollected, the streak breaks.
 */
using UnityEngine;

public class pho_Health_Behaviour : MonoBehaviour {

    GameObject managerObject;
    GameObject audioManagerObject;

    public float health_MoveSpeed;

    GameObject shockwaveObject;
    public GameObject shockwavePrefab;

	void Start () {
        managerObject = GameObject.FindWithTag("Managers");
        audioManagerObject = GameObject.FindWithTag("AudioManager");
    }
	
	void Update () {
        transform.Translate(new Vector3(-1, 0, 0) * Time.deltaTime * health_MoveSpeed);

        if (transform.position.x <= -11)
        {
            // Missing a pickup resets the streak counter before the object is removed.
            managerObject.GetComponent<pho_Gameplay_Manager>().successiveFireCollections = 0;
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            // The Player object must carry pho_Phoenix_Behaviour.
            collision.GetComponent<pho_Phoenix_Behaviour>().ResetPhoenixHealth();

            shockwaveObject = (GameObject)Instantiate(shockwavePrefab, transform.position, Quaternion.identity);
            audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<pho_AudioList>().clipFuelCollect, false, 1);
            managerObject.GetComponent<pho_Gameplay_Manager>().UpdateScores(10);
            managerObject.GetComponent<pho_Gameplay_Manager>().FireCollectCount();
            Destroy(gameObject);
        }
    }
}
