/*
 * Plays the death explosion sound once on spawn, then grows the object from zero scale at
 * explosionExpansionSpeed per second until it reaches 45. Each frame it flickers between yellow
 * tints by randomising the green channel.
 */
using UnityEngine;

public class ln_Player_DeathExplosion_Behaviour : MonoBehaviour
{
	GameObject audioManagerObject;

	float explosionLocalScale;
	public float explosionExpansionSpeed;
	public Color explosionColour;
	
	void Start ()
	{
		audioManagerObject = GameObject.FindWithTag ("AudioManager");
		audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<ln_AudioList>().clipPlayerDeathExplosion, false, 1.0f);
	}

	void Update () {
		// The check comes before the addition, so the final scale can end slightly above 45.
		if (explosionLocalScale < 45) {
			explosionLocalScale += Time.deltaTime * explosionExpansionSpeed;
		}
		transform.localScale = new Vector3 (explosionLocalScale, explosionLocalScale, 1f);
		Color explosionColourFinal = new Color (1f, 1f, 0f);
		explosionColourFinal.g = Random.Range (0.75f, 1f);
		GetComponent<SpriteRenderer> ().color = explosionColourFinal;
	}
}
