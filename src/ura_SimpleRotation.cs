/*
 * Spins its object continuously about rotateVector and can start it at a random angle.
 */
using UnityEngine;
using UnityEngine.UI;

public class ura_SimpleRotation : MonoBehaviour
{
    public Vector3 rotateVector;
    public float rotateSpeed;
    public bool isRandomStartRotation;

    void Start()
    {
        // randomise initial position
        if (isRandomStartRotation == true) 
        {
            // The int overload gives a whole number from 0 to 359.
            float rotationStartRange = Random.Range(0, 360);
            transform.Rotate(rotateVector * rotationStartRange);
        }
    }

    void Update()
    {
        // The negated speed turns a positive rotateSpeed the opposite way from rotateVector's
        // sign.
        transform.Rotate(rotateVector * Time.deltaTime * -rotateSpeed);
    }
}
