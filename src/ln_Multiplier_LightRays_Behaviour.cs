using UnityEngine;

public class ln_Multiplier_LightRays_Behaviour : MonoBehaviour
{
	public float spriteRotateSpeed;
	public Color visibleColour;
	public Color invisibleColour;
	/// <summary>
	/// Sets how far the colour sits between invisibleColour and visibleColour; it is set by the
	/// effects manager.
	/// </summary>
	public float alphaScale;

	// Start is called before the first frame update
	void Start ()
	{
		// Both methods use the same Lerp, so visibility depends only on alphaScale and the two
		// colours.
		MakeInvisible();
	}

	// Update is called once per frame
	void Update ()
	{
		transform.Rotate (new Vector3 (0f, 0f, 1f) * Time.deltaTime * spriteRotateSpeed);
	}

	public void MakeVisible () {
		gameObject.GetComponent<SpriteRenderer> ().color = Color.Lerp (invisibleColour, visibleColour, alphaScale);
	}

	public void MakeInvisible () {
		gameObject.GetComponent<SpriteRenderer> ().color = Color.Lerp (invisibleColour, visibleColour, alphaScale);
	}
}
