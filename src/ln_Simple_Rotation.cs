/*
 * Spins the object about rotateVector at rotateSpeed, scaled by deltaTime, turning in the negative
 * direction. It can also start at a random whole-number angle from 0 to 359.
 */
using UnityEngine;
using UnityEngine.UI;

public class ln_Simple_Rotation : MonoBehaviour
{
	public Vector3 rotateVector;
	public float rotateSpeed;

	public bool isRandomStartRotation = false;

	void Start () {

		if (isRandomStartRotation) {
			float randomStartRotation = Random.Range (0, 360);
			transform.Rotate (rotateVector*randomStartRotation);
		}
	}

	void Update () {
		transform.Rotate (rotateVector * Time.deltaTime * -rotateSpeed);
	}
}
