/*
 * Grows and fades a sprite each frame on X and Y only, then destroys its object once alpha reaches
 * zero.
 */
using UnityEngine;

public class TA_Player_UpgradeEffect_Behaviour : MonoBehaviour {

	public float scaleSpeedMultiplier;
	public float fadeTimeInSeconds;

	float scaleValue = 1.0f;
	float alphaValue = 1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		scaleValue += Time.deltaTime * scaleSpeedMultiplier;
		transform.localScale = new Vector3(scaleValue, scaleValue, 1);

		// Alpha falls by one full unit over fadeTimeInSeconds. For example, 0.5 gives 2 per
		// second, so the object is gone after half a second.
		alphaValue -= Time.deltaTime / fadeTimeInSeconds;
		Color tempColour = gameObject.GetComponent<SpriteRenderer>().color;
		tempColour.a = alphaValue;
		gameObject.GetComponent<SpriteRenderer>().color = tempColour;

		if (alphaValue <= 0) {
			Destroy (gameObject);
		}
	}
}
