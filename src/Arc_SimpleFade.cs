using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

/// <summary>
/// Drives a colour from startingColour to targetColour along fadingCurve over fadeTimeInSeconds,
/// then stays, resets or bounces until numberOfLoops runs out.
/// </summary>
public class Arc_SimpleFade : MonoBehaviour {

    public FadeObjectType fadeObjectType;
    public float fadeDelayTimer;
    public bool isFadeActive;
    public bool isFadingIn;
    float fadeDirection;
    public Color startingColour;
    public Color targetColour;
    public AnimationCurve fadingCurve;
    float fadeCurveValue_Min = 0f;
    float fadeCurveValue_Max = 1f;
    float fadeCurveValue_Current;
    float fadeCurveValue_Current_Clamped;
    public int numberOfLoops;
    float fadeValue;
    public float fadeTimeInSeconds;
    Color tmpColor;
    public FadeActionWhenFinished fadeActionWhenFinished;
    public bool destroyOnCompletion;
    public float delayBeforeDestroy;
    bool isCompletionEventTriggered;
    public UnityEvent eventToTriggerOnCompletion;

	// Use this for initialization
	void Start () {

        //Assing values based on fade direction
        if(!isFadingIn) {
            // Fading out starts at the curve's end and walks back to 0, so the colour moves from
            // targetColour towards startingColour.
            fadeCurveValue_Current = 1f;
            fadeDirection = -1f;
        }
        if(isFadingIn) {
            fadeCurveValue_Current = 0f;
            fadeDirection = 1f;
        }

        //Set to initial colour
        tmpColor = startingColour;

        //Apply Fade
        ApplyFade();

    }

    // Update is called once per frame
    void Update () {

        //Update fade while active
        if(isFadeActive) {

            //Apply colour to object type
            if(fadeObjectType == FadeObjectType.sprite) {
                // The colour is written before this frame's step is computed, so what shows always
                // lags the curve by one frame.
                gameObject.GetComponent<SpriteRenderer>().color = tmpColor;
            }
            if(fadeObjectType == FadeObjectType.image) {
                gameObject.GetComponent<Image>().color = tmpColor;
            }
            if(fadeObjectType == FadeObjectType.text) {
                gameObject.GetComponent<Text>().color = tmpColor;
            }

            //Count fade delay timer down
            if(fadeDelayTimer > 0f) { fadeDelayTimer -= Time.deltaTime; }

            //When timer has run out
            if(fadeDelayTimer <= 0f) {

                //Check if there are any more loops remaining
                if(numberOfLoops > 0) {

                    //Modify fade anim
                    fadeCurveValue_Current += ((Time.deltaTime * fadeDirection) / fadeTimeInSeconds);
                    // fadeTimeInSeconds of 0 makes this step infinite, which the clamp turns into
                    // an instant jump to 0 or 1.
                    ApplyFade();

                    //Check direction of fade
                    if(fadeDirection == -1f) {

                        //Update fade when triggered
                        if(fadeCurveValue_Current_Clamped == fadeCurveValue_Min) {

                            //Update object and consume a loop
                            UpdateFadeObject(1f);
                            // A loop is only consumed when the clamped value lands exactly on an
                            // end, which the clamp guarantees once the raw value overshoots.
                            numberOfLoops--;

                        }

                    }

                    else if(fadeDirection == 1f) {

                        //Update fade when triggered
                        if(fadeCurveValue_Current_Clamped == fadeCurveValue_Max) {

                            //Update object and consume a loop
                            UpdateFadeObject(0f);
                            // With reset, the value is set back to 0 and climbs again; with stay,
                            // nothing moves it off 1, so this branch repeats every frame until
                            // loops reach 0.
                            numberOfLoops--;

                        }

                    }

                }

                //if no loops remaining, deactivate
                else {

                    //Update object and stop it
                    UpdateFadeObject(0f);

                }

            }

        }

	}




    //Actions on fade object after finished
    void UpdateFadeObject(float startFadeValue) {

        //Finish once fade complete
        if(fadeActionWhenFinished == FadeActionWhenFinished.stay) {

            //Destroy
            DestroyObject();

        }

        //Keep looping by resetting
        if(fadeActionWhenFinished == FadeActionWhenFinished.reset) {

            //Reset value
            if(numberOfLoops > 0) {
                // startFadeValue is the opposite end of the curve, so the next pass starts over in
                // the same direction.
                fadeCurveValue_Current = startFadeValue;
            }

            //Destroy
            else {
                DestroyObject();
            }

        }

        //Keep looping by bouncing
        if(fadeActionWhenFinished == FadeActionWhenFinished.bounce) {

            //Reverse
            if(numberOfLoops > 0) {
                // Flipping direction leaves the value at the end it just reached, so the next pass
                // runs back along the same curve.
                isFadingIn = !isFadingIn;
                fadeDirection *= -1f;
            }

            //Destroy
            else {
                DestroyObject();
            }

        }

    }

    void ApplyFade() {

        //Clamp value for timer between 0 and 1
        fadeCurveValue_Current_Clamped = Mathf.Clamp(fadeCurveValue_Current, fadeCurveValue_Min, fadeCurveValue_Max);

        //Feed current fade animation value and assign to be used by time countdown
        fadeValue = fadingCurve.Evaluate(fadeCurveValue_Current_Clamped);

        //Apply the new fade value to the colour
        tmpColor = Color.Lerp(startingColour, targetColour, fadeValue);

    }

    /// <summary>
    /// Invokes the completion event at most once, then counts delayBeforeDestroy down by one frame
    /// per call; this method must keep being called every frame for the delayed destroy to happen.
    /// </summary>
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
                delayBeforeDestroy -= Time.deltaTime;
            }

            //Destroy
            if(delayBeforeDestroy <= 0f) {
                // If destroyOnCompletion is false the object stays, and Update keeps calling here
                // every frame without effect.
                Destroy(gameObject);
            }

        }
        
    }



    //---------- CALLED FROM OTHER SCRIPTS ----------

    //Make Simple Fade Behaviour active
    public void StartSimpleFade() {
        // Until this is called nothing is applied, though Start has already computed the first
        // colour.
        isFadeActive = true;
    }

    public enum FadeActionWhenFinished {
        stay,
        reset,
        bounce
    }

    public enum FadeObjectType {
        sprite,
        image,
        text
    }

}
