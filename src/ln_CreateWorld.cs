/*
 * Builds the scene's object pools at startup. It instantiates poolMissileCount missiles and
 * poolWallCount walls in columns far off-screen to the left, plus one muzzle flare, all from
 * prefabs. It then reports the game start with the active scene's build index and, only when a
 * SteamManager-tagged object exists, passes 0 to Update_Achievements. RestartLevel reloads the
 * game scene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ln_CreateWorld : MonoBehaviour
{
	//prefab objects
	GameObject gameplayManagerObject;
	public int poolMissileCount;
	GameObject missileObject;
	public GameObject missilePrefab;
	public int poolWallCount;
	GameObject wallObject;
	public GameObject wallPrefab;
	GameObject muzzleFlareObject;
	public GameObject muzzleFlarePrefab;

    // Start is called before the first frame update
    void Start()
    {
        gameplayManagerObject = GameObject.FindWithTag("Managers");

		//instantiate missiles
		for (int i = 0; i < poolMissileCount; i++) {
			// Each pooled object gets its own y so the column doesn't overlap. For example, three
			// missiles sit at (-50, 0), (-50, 1) and (-50, 2), while walls use x -60 and the flare
			// x -70.
			Vector3 missileSpawnPosition = new Vector3 (-50f, i * 1f, 0f);
			missileObject = Instantiate (missilePrefab, missileSpawnPosition, Quaternion.identity);
		}
		//instantiate walls
		for (int i = 0; i < poolWallCount; i++) {
			Vector3 wallSpawnPosition = new Vector3 (-60f, i * 1f, 0f);
			wallObject = Instantiate (wallPrefab, wallSpawnPosition, Quaternion.identity);
		}
		//muzzle flare
		Vector3 muzzleFlareSpawnPosition = new Vector3 (-70f, 0f, 0f);
		muzzleFlareObject = Instantiate (muzzleFlarePrefab, muzzleFlareSpawnPosition, Quaternion.identity);
		muzzleFlareObject.name = "muzzleflare";

		//report game starting to analytics
		gameObject.GetComponent<Analytics_Manager>().ReportGameStarted (SceneManager.GetActiveScene ().buildIndex);

		if (GameObject.FindWithTag ("SteamManager") != null) {
			gameObject.GetComponent<achievement_Manager> ().Update_Achievements (0);//achievement unlocked via SteamWorks
		}
    }



	public void RestartLevel () {
		SceneManager.LoadScene ("ln_GameScene");
	}
}
