/*
 * Keeps a cloud drifting left across the scene in an endless loop. Start gives it a random height
 * and a speed of cloudSpeedReset plus up to 0.25. Each frame it moves left, and once past x = -11
 * CloudReset puts it just off the right edge with a fresh random height and speed, so one cloud
 * object is reused indefinitely.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ln_Cloud_Behaviour : MonoBehaviour
{
	float cloudSpeed;
	public float cloudSpeedReset;
	public float spawnHighRange;
	public float spawnLowRange;
	Scene currentScene;
	public Text resultsScreenFinalScoreText;

	void Start ()
	{
		currentScene = SceneManager.GetActiveScene ();
		//spawn position - height in scene
		Vector3 cloudPosition = transform.position;
		cloudPosition.y = Random.Range (spawnLowRange, spawnHighRange);
		transform.position = cloudPosition;
		//spawn rota - randomised cloud
		cloudSpeed = cloudSpeedReset + Random.Range (0, 0.25f);
	}

	void Update()
	{
		// Movement is scaled by deltaTime, so the speed is units per second. For example,
		// cloudSpeedReset 1 gives 1 to 1.25 units per second.
		transform.Translate (new Vector3 (-1f, 0f, 0f) * Time.deltaTime * cloudSpeed);
		if (transform.position.x < -11f) {
			CloudReset ();
		}
	}

	public void CloudReset ()
	{
		//spawn position - off the right of scene
		Vector3 cloudPosition = transform.position;
		// The random x between 11 and 12 staggers clouds that wrap on the same frame, so they
		// don't reappear in a line.
		cloudPosition.x = Random.Range (11f, 12f);
		cloudPosition.y = Random.Range (spawnLowRange, spawnHighRange);
		transform.position = cloudPosition;
		//spawn rota - randomised cloud
		cloudSpeed = cloudSpeedReset + Random.Range (0, 0.25f);
	}
}
