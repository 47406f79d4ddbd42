using UnityEngine;

/// <summary>
/// Fades the sprite's alpha along fade_Curve. The timer runs from 1 down to 0 over timeToFade
/// seconds.
/// </summary>
public class Jam_ShockPanel_Behaviour : MonoBehaviour
{

    //fade
    public bool isFadeActive;
    public AnimationCurve fade_Curve;
    private float fade_Timer;
    private float fade_Value;

    public float timeToFade;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        //fade
        if (isFadeActive == true)
        {
            // Can step slightly below 0, and the curve is evaluated at that value. A timeToFade of
            // 0 divides by zero.
            if (fade_Timer > 0f)
            {
                fade_Timer -= (Time.deltaTime / timeToFade);
            }

            //only change the colour alpha value
            Color tempColour = gameObject.GetComponent<SpriteRenderer>().color;
            // Evaluated every frame while active, including before Trigger_Fade, when the timer is
            // 0.
            fade_Value = fade_Curve.Evaluate(fade_Timer);
            tempColour.a = fade_Value;
            gameObject.GetComponent<SpriteRenderer>().color = tempColour;
        }

    }

    /// <summary>
    /// Sets the timer back to the curve's start at 1. It does not set isFadeActive.
    /// </summary>
    public void Trigger_Fade()
    {
        fade_Timer = 1f;
    }

}
