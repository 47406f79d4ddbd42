using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Moves the player with the Horizontal and Vertical axes in one of three modes chosen by moveType.
/// </summary>
public class Arc_PlayerMovement_8Way : MonoBehaviour {

    public MoveType moveType;
    public float playerObjectSpeedStandard;
    float playerObjectSpeed;
    public float playerObjectRotateSpeed;
    Vector3 movement;
    Vector3 previousPosition;
    float playerObjectRotation;

    // Use this for initialization
    void Start () {

        //Set movement speed
        playerObjectSpeed = playerObjectSpeedStandard;
		
	}
	
	// Update is called once per frame
	void Update () {

        //Trigger Movement Type
        switch(moveType) {

            case MoveType.FixedDirectional:
                FixedDirectional();
                break;

            case MoveType.Directional:
                Directional();
                break;

            case MoveType.Rotational:
                Rotational();
                break;

        }
		
	}

    void FixedDirectional() { //Movement in a fixed direction

        //Get input
        float InputX = Input.GetAxis("Horizontal");  //X axis input - A/D or Left/Right Arrow
        // Diagonal input is not normalised, so moving diagonally is about 1.41 times faster than
        // straight.
        float InputY = Input.GetAxis("Vertical");    //Y axis input - W/S or Up/Down Arrow

        //Orient input to world space
        movement = new Vector3(InputX, InputY, 0);

        //Move object
        transform.Translate(movement * Time.deltaTime * playerObjectSpeed, Space.World);

    }

    void Directional() { //Movement sets direction

        //Move
        FixedDirectional();

        //Get direction of movement
        Vector3 movementDirection = gameObject.transform.position - previousPosition;

        // When the player stands still the last facing is kept, since Atan2 of a zero vector has
        // no direction.
        if (movementDirection != Vector3.zero) {

            //Work out angle
            float angle = Mathf.Atan2(movementDirection.y, movementDirection.x) * Mathf.Rad2Deg;

            //Point direction towards
            transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);

        }

        //Feed next frame
        previousPosition = gameObject.transform.position;

    }

    void Rotational() { //Movement changes rotation

        //Get input to move forwards
        float inputY = Input.GetAxis("Vertical");    //Y axis input - W/S or Up/Down Arrow
        // Forward is the local x axis, so the sprite's front must face +x.
        movement = new Vector3(inputY, 0, 0);

        //Convert local space
        transform.Translate(movement * Time.deltaTime * playerObjectSpeed, Space.Self);

        //---

        //Get input to rotate
        float inputX = Input.GetAxis("Horizontal");  //X axis input - A/D or Left/Right Arrow

        // Positive horizontal input turns clockwise, since the angle goes down.
        playerObjectRotation = playerObjectRotation - (Time.deltaTime * inputX * playerObjectRotateSpeed);

        //Correct rotation value
        if(inputX > 359) {
            inputX = 0;
        }

        if(inputX < 0) {
            inputX = 359;
        }

        //Assign rotation
        gameObject.transform.rotation = Quaternion.Euler(0, 0, playerObjectRotation);

    }

    public enum MoveType {
        FixedDirectional,    //Moving up, down, left, right alone
        Directional,         //Moving sets direction
        Rotational           //Rotate to change where front is facing
    }

}
