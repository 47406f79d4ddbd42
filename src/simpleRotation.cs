using UnityEngine;
using System;

/// <summary>
/// Spins the object around rotationAxis at rotateSpeed degrees per second, scaled by the axis
/// length.
/// </summary>
public class simpleRotation : MonoBehaviour
{
    public bool isRotationActive = false;
    public Vector3 rotationAxis;
    public float rotateSpeed;

	public bool isRandomStartRotation;
    public bool isSpeedRandomised;
    public float speedRandomisationPercentage;
    public bool isSpinDirectionRandomised;

    // Start is called before the first frame update
    void Start()
    {
		if(isRandomStartRotation)
		{
			// The integer overload is chosen here, so the start angle is a whole number from 0 to
			// 359.
			float randomStartValue = UnityEngine.Random.Range(0, 360);
			transform.Rotate(rotationAxis * randomStartValue);
		}


		if(isSpeedRandomised)
		{
            float speedRandomNumber = UnityEngine.Random.Range(-speedRandomisationPercentage, speedRandomisationPercentage);
            // Varies the speed by up to p% either way: with p of 20 and a draw of 10, speed 90
            // becomes 99.
            rotateSpeed *= 1 + speedRandomNumber/100.0f;
		}

		if(isSpinDirectionRandomised)
		{
			float rndValue = UnityEngine.Random.Range(0, 2);
		}
    }

    // Update is called once per frame
    void Update()
    {
        if(isRotationActive)
        {
            // The speed is negated, so a positive rotateSpeed turns the opposite way to Rotate's
            // positive direction.
            transform.Rotate(rotationAxis * Time.deltaTime * -rotateSpeed);

        }
    }
}
