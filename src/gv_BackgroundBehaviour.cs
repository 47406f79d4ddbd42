/*
 * Spins a background around its z axis and makes it pulse by sampling an animation curve on two
 * separate looping timers, one for each axis.
 */
using UnityEngine;

public class gv_BackgroundBehaviour : MonoBehaviour
{
    public float sceneScaleFactor;
    public float rotateSpeed;

    public AnimationCurve backgroundScaleCurve;
    private float backgroundScaleTimerX;
    private float backgroundScaleTimerY;
    private float backgroundScaleX;
    private float backgroundScaleY;

    // Start is called before the first frame update
    void Start()
    {
        // Random starting phases keep the x and y pulses out of step from the first frame.
        backgroundScaleTimerX = Random.Range(0.0f, 1.0f);
        backgroundScaleTimerY = Random.Range(0.0f, 1.0f);
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(new Vector3(0.0f, 0.0f, 1.0f) * Time.deltaTime * rotateSpeed);

        // Each timer climbs by its speed modifier per second and wraps to 0 after passing 1. So x
        // repeats about every 0.93 s and y about every 0.81 s, and the two axes drift in and out
        // of phase.
        backgroundScaleTimerX += Time.deltaTime * speedModifierX;
        if (backgroundScaleTimerX > 1.0f)
        {
            backgroundScaleTimerX = 0.0f;
        }

        backgroundScaleTimerY += Time.deltaTime * speedModifierY;
        if (backgroundScaleTimerY > 1.0f)
        {
            backgroundScaleTimerY = 0.0f;
        }

        backgroundScaleX = backgroundScaleCurve.Evaluate(backgroundScaleTimerX);
        backgroundScaleY = backgroundScaleCurve.Evaluate(backgroundScaleTimerY);

        transform.localScale = new Vector3(backgroundScaleX * sceneScaleFactor, backgroundScaleY * sceneScaleFactor, 1.0f);
    }

    private float speedModifierX = 1.07f;
    private float speedModifierY = 1.23f;
}
