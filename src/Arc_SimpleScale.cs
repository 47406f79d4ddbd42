using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

/// <summary>
/// Same loop logic as Arc_SimpleFade, but drives a uniform x/y scale of curve value times
/// scaleSizeMultiplier, with z kept at 1.
/// </summary>
public class Arc_SimpleScale : MonoBehaviour {

    public float scaleDelayTimer;
    public bool isScaleActive;
    public bool isGettingBigger;
    float scaleDirection;
    public AnimationCurve scalingCurve;
    float scaleCurveValue_Min = 0f;
    float scaleCurveValue_Max = 1f;
    float scaleCurveValue_Current;
    float scaleCurveValue_Current_Clamped;
    public int numberOfLoops;
    float scaleValue;
    public float scaleTimeInSeconds;
    public float scaleSizeMultiplier;
    public ScaleActionOnComplete scaleActionOnComplete;
    public bool destroyOnCompletion;
    public float delayBeforeDestroy;
    bool isCompletionEventTriggered;
    public UnityEvent eventToTriggerOnCompletion;

    // Use this for initialization
    void Start () {

        //Assing values based on scale direction
        if(!isGettingBigger) {
            // Shrinking starts at the curve's end, so the first frame shows the curve's value at
            // 1.
            scaleCurveValue_Current = 1f;
            scaleDirection = -1f;
        }
        if(isGettingBigger) {
            scaleCurveValue_Current = 0f;
            scaleDirection = 1f;
        }

        //Apply scale
        ApplyScale();

    }

    // Update is called once per frame
    void Update () {

        //Update scale while active
        if(isScaleActive) {

            //Do the scale
            transform.localScale = new Vector3(scaleValue, scaleValue, 1f);

            //Count scale delay timer down
            if(scaleDelayTimer > 0f) { scaleDelayTimer -= Time.deltaTime; }

            //When timer has run out
            if(scaleDelayTimer <= 0f) {

                //Check if there are any more loops remaining
                if(numberOfLoops > 0) {

                    //Modify scale anim
                    ApplyScale();

                    //Check direction of scale
                    if(scaleDirection == -1f) {

                        //Update scale when triggered
                        if(scaleCurveValue_Current_Clamped == scaleCurveValue_Min) {

                            //Update object and consume a loop
                            UpdateObject(1f);
                            // This compare is exact, but the clamp pins the value to 0 once it
                            // overshoots, so it does match.
                            numberOfLoops--;

                        }

                    }

                    // A plain if, not else if, so after a bounce flips direction this branch may
                    // test the same frame with the new direction.
                    if(scaleDirection == 1f) {

                        //Update scale when triggered
                        if(scaleCurveValue_Current_Clamped == scaleCurveValue_Max) {

                            //Update object and consume a loop
                            UpdateObject(0f);
                            // Reaching the top consumes one loop even when the action is stay.
                            numberOfLoops--;

                        }

                    }

                }

                //if no loops remaining, deactivate
                else {

                    //Update object and stop it
                    UpdateObject(0f);

                }

            }

        }

	}




    //Actions on scale object after finished
    void UpdateObject(float startScaleValue) {

        //Finish once scale complete
        if(scaleActionOnComplete == ScaleActionOnComplete.stay) {

            //Destroy
            DestroyObject();

        }

        //Keep looping by resetting
        if(scaleActionOnComplete == ScaleActionOnComplete.reset) {

            //Reset value
            if(numberOfLoops > 0) {
                // The step in ApplyScale runs only after this, so the reset value itself is shown
                // for at most one frame.
                scaleCurveValue_Current = startScaleValue;
            }

            //Destroy
            else {
                DestroyObject();
            }

        }

        //Keep looping by bouncing
        if(scaleActionOnComplete == ScaleActionOnComplete.bounce) {

            //Reverse
            if(numberOfLoops > 0) {
                isGettingBigger = !isGettingBigger;
                scaleDirection *= -1f;
            }

            //Destroy
            else {
                DestroyObject();
            }

        }

    }

    /// <summary>
    /// Also advances the curve position, so calling it more than once per frame speeds the
    /// animation up.
    /// </summary>
    void ApplyScale() {

        //Update the scalue value used in animation
        scaleCurveValue_Current += ((Time.deltaTime * scaleDirection) / scaleTimeInSeconds);

        //Clamp value for timer between 0 and 1
        scaleCurveValue_Current_Clamped = Mathf.Clamp(scaleCurveValue_Current, scaleCurveValue_Min, scaleCurveValue_Max);

        //Feed current scale animation value and assign to be used by time countdown
        scaleValue = scalingCurve.Evaluate(scaleCurveValue_Current_Clamped) * scaleSizeMultiplier;

    }

    void DestroyObject() {

        //Trigger a completion event
        if(!isCompletionEventTriggered) {

            //Automatically trigger completion event
            if(eventToTriggerOnCompletion != null) {
                eventToTriggerOnCompletion.Invoke();
            }

            //Mark completion event as complete
            isCompletionEventTriggered = true;

        }

        //Destroy when finished
        if(destroyOnCompletion) {

            //Countdown before destroy
            if(delayBeforeDestroy > 0f) {
                // Counts down only while this keeps being called each frame after the loops are
                // gone.
                delayBeforeDestroy -= Time.deltaTime;
            }

            //Destroy
            if(delayBeforeDestroy <= 0f) {
                Destroy(gameObject);
            }

        }

    }



    //---------- CALLED FROM OTHER SCRIPTS ----------

    //Make Simple Scale Behaviour active
    public void MakeObjectActive() {
        // Start still computes the first scale, but it is only written to the transform once this
        // is active.
        isScaleActive = true;
    }

    public enum ScaleActionOnComplete {
        stay,
        reset,
        bounce
    }

}
