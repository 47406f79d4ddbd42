using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

/// <summary>
/// Drifts the object towards random points within 0.1 units of where it started, picking a new
/// point every newPositionTimerReset seconds.
/// </summary>
public class Arc_SimpleFloatAbout : MonoBehaviour {

    public bool isFloatAboutActive;
    public Vector3 initialPosition;
    public float newPositionTimerReset;
    float newPositionTimer;
    Vector3 targetPosition;
    public float floatAboutSpeed;

    // Use this for initialization
    void Start () {

        //Get the object's initial position
        initialPosition = transform.position;
        newPositionTimer = newPositionTimerReset;
        targetPosition = initialPosition;

    }
	
	// Update is called once per frame
	void Update () {

		//Update if active
        if(isFloatAboutActive) {

            //Move towards target position
            transform.position = Vector3.Lerp(transform.position, targetPosition, Time.deltaTime * floatAboutSpeed);

            //Countdown timer to new position
            newPositionTimer -= Time.deltaTime;

            //Pick new position when timer has elapsed
            if(newPositionTimer <= 0f) {

                //New position, timer reset
                targetPosition = initialPosition + new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f), 0f);
                // A reset value of 0 or less makes a new target get picked every frame.
                newPositionTimer = newPositionTimerReset;

            }

        }

	}
}
