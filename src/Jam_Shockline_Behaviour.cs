/*
 * Makes a sprite flicker in scale and fade its alpha along a curve. When jitter is on, each frame
 * multiplies the x-scale read at Start by a random factor within plus or minus the range. When
 * fade is on, a timer that Trigger_Fade sets to 1 counts down in seconds, and the curve's value at
 * that time becomes the sprite's alpha. Jam_Room_Manager calls Trigger_Fade on every shockline
 * when a spectre appears.
 */
using UnityEngine;

public class Jam_Shockline_Behaviour : MonoBehaviour
{
    //jitter
    [Header("Jitter")]
    public bool isJitterActive;
    private float scale_StartValue;
    private float scale_JitterAmount;
    public float scale_JitterMultiplierRange;

    //fade
    [Header("Fade")]
    public bool isFadeActive;
    public AnimationCurve fade_Curve;
    private float fade_Timer;
    private float fade_Value;

    // Use this for initialization
    void Start()
    {
        scale_StartValue = transform.localScale.x;
    }

    // Update is called once per frame
    void Update()
    {
        //jitter
        if (isJitterActive == true)
        {
            // For example, a start of 2 and a range of 0.1 give a uniform scale between 1.8 and
            // 2.2, while z stays 1.
            scale_JitterAmount = scale_StartValue * (1 + Random.Range(-scale_JitterMultiplierRange, scale_JitterMultiplierRange));
            transform.localScale = new Vector3(scale_JitterAmount, scale_JitterAmount, 1f);
        }

        //fade
        if (isFadeActive == true)
        {
            // The timer stops decreasing once it is at or just below 0, so the curve holds its end
            // value until Trigger_Fade restarts it.
            if (fade_Timer > 0f)
            {
                fade_Timer -= Time.deltaTime;
            }

            //only change the colour alpha value
            Color tempColour = gameObject.GetComponent<SpriteRenderer>().color;
            fade_Value = fade_Curve.Evaluate(fade_Timer);
            tempColour.a = fade_Value;
            gameObject.GetComponent<SpriteRenderer>().color = tempColour;
        }

    }

    public void Trigger_Fade()
    {
        fade_Timer = 1f;
    }

}
