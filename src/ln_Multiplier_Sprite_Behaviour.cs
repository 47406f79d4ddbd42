/*
 * Spins a sprite about z at spriteRotateSpeed degrees per second and switches it between two
 * preset colours. It starts hidden; the multiplier effects manager sets its speed and visibility.
 */
using UnityEngine;

public class ln_Multiplier_Sprite_Behaviour : MonoBehaviour
{
	public float spriteRotateSpeed;
	public Color visibleColour;
	public Color invisibleColour;

	void Start ()
	{
		MakeInvisible();
	}

	void Update()
	{
		transform.Rotate (new Vector3 (0f, 0f, 1f) * Time.deltaTime * spriteRotateSpeed);
	}

	public void MakeVisible () {
		gameObject.GetComponent<SpriteRenderer> ().color = visibleColour;
	}

	public void MakeInvisible () {
		gameObject.GetComponent<SpriteRenderer> ().color = invisibleColour;
	}
}
