/*
 * Slides a UI element between two anchored positions along an AnimationCurve. positionIn is where
 * it sits at Start, and positionOut is that position plus moveVector. An enter move starts at
 * positionOut with the timer at 0 and counts up; an exit move starts at positionIn with the timer
 * at 1 and counts down. Once isMoveActive is set, Update waits out moveDelayTimer, and
 * ApplyMovement then steps the timer and sets the position. At an end, UpdateObject stops, resets
 * or reverses, and DestroyObject fires the completion event once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ui_ObjectMover : MonoBehaviour
{

    public float moveDelayTimer;
    public bool isMoveActive;
    public MoveDirection moveDirection;
    Vector3 positionIn;
    Vector3 positionOut;

    public Vector2 moveVector;
    public float uiMoveTimeInSeconds;

   /// <summary>
   /// Sign of the timer step: 1 for enter, -1 for exit, flipped on each bounce.
   /// </summary>
   float uiMoveDirectionValue;
    public AnimationCurve uiTranslate_Curve;

    float uiTranslate_Timer;
    float uiTranslate_Value;

    public int numberOfLoops;
    public float pauseBetweenLoops_Reset;

    public MoveActionOnComplete moveActionOnComplete;
    public bool destroyOnCompletion;
    public float delayBeforeDestroy;
    bool isCompletionEventTriggered;

    public UnityEvent eventToTriggerOnCompletion;

    public enum MoveActionOnComplete
    {
        stay,
        reset,
        bounce
    }
    public enum MoveDirection
    {
        enter,
        exit
    }

    // Start is called before the first frame update
    void Start()
    {


        positionIn = this.gameObject.GetComponent<RectTransform>().anchoredPosition;
        positionOut = this.gameObject.GetComponent<RectTransform>().anchoredPosition + moveVector;

        if(moveDirection == MoveDirection.enter)
        {
            uiTranslate_Timer = 0.0f;
            uiMoveDirectionValue = 1;
            this.gameObject.GetComponent<RectTransform>().anchoredPosition = positionOut;

        }
        if(moveDirection == MoveDirection.exit)
        {
             uiTranslate_Timer = 1.0f;
            uiMoveDirectionValue = -1;           
            this.gameObject.GetComponent<RectTransform>().anchoredPosition = positionIn;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(isMoveActive)
        {
                if(moveDelayTimer > 0)
                {
                    moveDelayTimer -= Time.deltaTime;
                }

            if(moveDelayTimer <= 0)
            {
                if(numberOfLoops > 0)
                {
                    ApplyMovement();

                    // The timer can overshoot 1, so it is pinned to the end before the completion
                    // step.
                    if(moveDirection == MoveDirection.enter && uiTranslate_Timer >= 1)
                    {
                        uiTranslate_Timer = 1;
                        UpdateObject();
                        numberOfLoops--;
                        if(numberOfLoops > 0)
                        {
                            // Reloading the delay makes the next loop wait pauseBetweenLoops_Reset
                            // seconds before moving again.
                            moveDelayTimer = pauseBetweenLoops_Reset;
                        }
                    }
                    if(moveDirection == MoveDirection.exit && uiTranslate_Timer <= 0)
                    {
                        uiTranslate_Timer = 0;
                        UpdateObject();
                        numberOfLoops--;
                        if(numberOfLoops > 0)
                        {
                            moveDelayTimer = pauseBetweenLoops_Reset;
                        }
                    }



                }
            else
            {
                // With loops used up this runs every frame, which lets DestroyObject count
                // delayBeforeDestroy down.
                UpdateObject();
            }
            }
        }
    }


    void ApplyMovement()
    {
        // The timer is not clamped here, so the final frame of a pass can sample the curve
        // slightly beyond 0 or 1.
        uiTranslate_Timer += Time.deltaTime * uiMoveDirectionValue / uiMoveTimeInSeconds;
        uiTranslate_Value = uiTranslate_Curve.Evaluate(uiTranslate_Timer);
        // Lerp runs from positionOut at 0 to positionIn at 1. With moveVector (0, 200) and a curve
        // value of 0.25, the element sits 150 units above its resting point.
        this.gameObject.GetComponent<RectTransform>().anchoredPosition = Vector3.Lerp(positionOut, positionIn, uiTranslate_Value);

    }

    void UpdateObject()
    {
        if(moveActionOnComplete == MoveActionOnComplete.stay)
        {
            DestroyObject();
        }
        else if(moveActionOnComplete == MoveActionOnComplete.reset)
        {
            // Update counts the loop down after this call, so 1 here is the last loop, which
            // completes.
            if(numberOfLoops > 1)
            {
                if(moveDirection == MoveDirection.enter)
                {
                    uiTranslate_Timer = 0;
                }
                if(moveDirection == MoveDirection.exit)
                {
                    uiTranslate_Timer = 1;
                }
                // The position is not moved back here. The next loop runs only once
                // MakeObjectActive is called again, and the element then jumps to the start on the
                // first ApplyMovement.
                isMoveActive = false;
            }
            else
                {
                    DestroyObject();
                }
        }
        else if(moveActionOnComplete == MoveActionOnComplete.bounce)
        {
            if(numberOfLoops > 0)
            {
                    // The step sign and the direction are reversed together, so the end checks in
                    // Update match the new direction.
                    uiMoveDirectionValue *= -1;
                if(moveDirection == MoveDirection.enter)
                {
                    moveDirection = MoveDirection.exit;
                }
                else if(moveDirection == MoveDirection.exit)
                {
                    moveDirection = MoveDirection.enter;
                }

            }
            else
            DestroyObject();
        }

    }
    
    void DestroyObject()
	{
			if(isCompletionEventTriggered == false)
			{
				if (eventToTriggerOnCompletion != null)
				{
					eventToTriggerOnCompletion.Invoke();
				}
				isCompletionEventTriggered = true;
			}
		if(destroyOnCompletion == true)
		{
			if(delayBeforeDestroy > 0)
				{
					delayBeforeDestroy -= Time.deltaTime;
				}
				if(delayBeforeDestroy <= 0)
				{
					Destroy(this.gameObject);
				}
		}
	}
    public void MakeObjectActive()
    {
        isMoveActive = true;
    }
}
