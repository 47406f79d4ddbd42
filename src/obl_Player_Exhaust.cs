/*
 * While isExhaustActive is on, spawns an exhaust effect 0.25 units along the object's up direction
 * at random intervals.
 */
using UnityEngine;

public class obl_Player_Exhaust : MonoBehaviour {

    public bool isExhaustActive;

    public float exhaustTimer_Reset;
    float exhaustTimer_Current;

    GameObject exhaustEffectObject;
    public GameObject exhaustEffectPrefab;

    void Start () {
        exhaustTimer_Current = exhaustTimer_Reset;
	}
	
	void Update () {

        if(isExhaustActive)
        {

            exhaustTimer_Current -= Time.deltaTime;
            if(exhaustTimer_Current <= 0)
            {
                exhaustEffectObject = (GameObject)Instantiate(exhaustEffectPrefab, transform.position + (transform.up * 0.25f), Quaternion.identity);

                // The next delay is random between 25% and 100% of the reset, so a reset of 0.4
                // gives 0.1 to 0.4 s.
                exhaustTimer_Current = Random.Range(exhaustTimer_Reset * 0.25f, exhaustTimer_Reset);
            }
        }
	
	}
}
