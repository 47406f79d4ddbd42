/*
 * Handles collecting a bonus. When the Player touches it, it spawns a collect effect, plays the
 * bonus clip, adds gameScoreValue to the score, reports achievement progress and removes itself.
 */
using UnityEngine;

public class obl_Bonus_Collision : MonoBehaviour {

    GameObject gameplayManagerObject;
    GameObject audioManagerObject;
    GameObject bonusCollectEffectObject;
    public GameObject bonusCollectEffectPrefab;

    public int gameScoreValue;

	void Start () {
        // The Managers-tagged object must carry both obl_Gameplay_Manager and achievement_Manager,
        // and the AudioManager-tagged object must carry both AudioManager and obl_AudioList.
        gameplayManagerObject = GameObject.FindWithTag("Managers");
        audioManagerObject = GameObject.FindWithTag("AudioManager");
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            bonusCollectEffectObject = (GameObject)Instantiate(bonusCollectEffectPrefab, transform.position, Quaternion.identity);
            audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<obl_AudioList>().clipBonusCollect,false,1);

            gameplayManagerObject.GetComponent<obl_Gameplay_Manager>().UpdateScores(gameScoreValue);
            gameplayManagerObject.GetComponent<achievement_Manager>().Update_Achievements(1);

            Destroy(gameObject);
        }
    }
}
