/*
 * Moves the player in a circle around the origin at a speed that ramps up to a maximum. The
 * horizontal axis widens or narrows the orbit between radius_Min and radius_Max. It publishes
 * radius_Ratio for score scaling and times how long the orbit stays at either limit, awarding each
 * achievement once.
 */
using UnityEngine;

public class obl_Player_Movement : MonoBehaviour {

    GameObject gameplayManagerObject;

    [Header("Player Movement")]
    public float playerMove_Speed_Start;
    float playerMove_Speed_Current;
    public float playerMove_Speed_Max;

    public float radius_Min;
    public float radius_Max;
    float radius_Current;
    public float radius_Ratio;

    Vector3 targetPosition;
    public float radiusChangeSpeed;

    float distanceFromBlackHoleTimer_Min;
    float distanceFromBlackHoleTimer_Max;
    bool achievementTrigger_MinDistance;
    bool achievementTrigger_MaxDistance;

	void Start () {

        gameplayManagerObject = GameObject.FindWithTag("Managers");

        playerMove_Speed_Current = playerMove_Speed_Start;

        // The orbit starts midway, so a min of 2 and a max of 6 give 4.
        radius_Current = radius_Min + (radius_Max - radius_Min) / 2;

        targetPosition = Vector3.zero;
	}
	
	void Update () {

        radius_Current += Input.GetAxis("Horizontal") * radiusChangeSpeed;
        if(radius_Current < radius_Min)
        {
            radius_Current = radius_Min;
        }
        if(radius_Current > radius_Max)
        {
            radius_Current = radius_Max;
        }
        // The ratio is 0 at the innermost radius and 1 at the outermost. With min 2, max 6 and
        // radius 3 it is 0.25. radius_Max must be greater than radius_Min.
        radius_Ratio = (radius_Current - radius_Min) / (radius_Max - radius_Min);

        if (playerMove_Speed_Current < playerMove_Speed_Max)
        {
            playerMove_Speed_Current += Time.deltaTime;
        }

        if(gameplayManagerObject.GetComponent<obl_Gameplay_Manager>().isPlayerAlive)
        {
            // RotateAround takes degrees, so the speed is in degrees per second along the orbit.
            // The radial step that follows is capped at the speed in units per second, which eases
            // radius changes.
            transform.RotateAround(targetPosition, Vector3.forward, playerMove_Speed_Current * Time.deltaTime);

            Vector3 direction = (transform.position - targetPosition).normalized;

            Vector3 desiredPosition = direction * radius_Current + targetPosition;

            transform.position = Vector3.MoveTowards(transform.position, desiredPosition, Time.deltaTime * playerMove_Speed_Current);
        }

        #region AchievementCheck

        // Exact equality is reachable because the clamps above set the radius to the limit itself.
        // Any frame off the limit resets the timer, so the 7 s must be continuous.
        if (radius_Current == radius_Min)
        {
            distanceFromBlackHoleTimer_Min +=Time.deltaTime;
        }
        else
        {
            if (distanceFromBlackHoleTimer_Min != 0)
            {
                distanceFromBlackHoleTimer_Min = 0;
            }
        }

        if (radius_Current == radius_Max)
        {
            distanceFromBlackHoleTimer_Max +=Time.deltaTime;
        }
        else
        {
            if (distanceFromBlackHoleTimer_Max != 0)
            {
                distanceFromBlackHoleTimer_Max = 0;
            }
        }

        // These flags make each achievement report at most once per scene load.
        if(achievementTrigger_MinDistance == false)
        {
            if(distanceFromBlackHoleTimer_Min >= 7)
            {
                gameplayManagerObject.GetComponent<achievement_Manager>().Update_Achievements(8);

                achievementTrigger_MinDistance = true;
            }
        }

        if(achievementTrigger_MaxDistance == false)
        {
            if(distanceFromBlackHoleTimer_Max >= 7)
            {
                gameplayManagerObject.GetComponent<achievement_Manager>().Update_Achievements(9);

                achievementTrigger_MaxDistance = true;
            }
        }

        #endregion
	}
}
