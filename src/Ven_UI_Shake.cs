using UnityEngine;

/// <summary>
/// Jitters a UI element around its starting anchored position while a timer runs down from 1 to 0.
/// </summary>
public class Ven_UI_Shake : MonoBehaviour
{
    // Variables for the UI object's shake effect
    Vector3 initialPosition;
    public bool isShakeActive;
    public AnimationCurve uiShake_AnimCurve;
    float uiShake_Value;
    float uiShake_Timer;
    float uiShake_Length = 1f;
    float uiShake_Magnitude;

    #region Main Methods

    /// <summary>
    /// The rest position is captured once, so moving the element at runtime would make it snap back
    /// here.
    /// </summary>
    void Start()
    {
        // Get initial position of the UI object
        initialPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
    }
    
    /// <summary>
    /// Shaking only runs while isShakeActive is set. Once the timer reaches zero, the offset stays
    /// at its last evaluated value.
    /// </summary>
    void Update()
    {
        // if the shake effect is active, then cycle through the shake procedure
        if (isShakeActive)
        {
            // Cycle through the according to the animation curve
            if (uiShake_Timer > 0)
            {
                // The timer goes from 1 to 0 over uiShake_Length seconds. With a length of 0.5,
                // each second removes 2, so the shake ends after half a second.
                uiShake_Timer = uiShake_Timer - (Time.deltaTime / uiShake_Length);
                uiShake_Value = uiShake_AnimCurve.Evaluate(uiShake_Timer) * uiShake_Magnitude;
            }
            // If timer hits 0 then reset it to zero to end the shaking effect
            // This also prevents the timer from going into negative values
            if (uiShake_Timer < 0)
            {
                // The timer is clamped at zero, so that a later trigger restarts cleanly from 1.
                uiShake_Timer = 0;
            }

            // Update the position of the UI object to create the shake effect
            gameObject.GetComponent<RectTransform>().anchoredPosition = initialPosition + new Vector3(Random.Range(-uiShake_Value, uiShake_Value), Random.Range(-uiShake_Value, uiShake_Value), 0);
        }
    }

    /// <summary>
    /// This method CALLED EXTERNALLY, starts the UI shake
    /// </summary>
    public void TriggerUIShake(float time, float magnitude)
    {
        // Time must be greater than zero, because it divides deltaTime above.
        uiShake_Length = time;
        uiShake_Magnitude = magnitude;
        // Setting the timer to 1 restarts the curve from its start, even if a shake is already
        // running.
        uiShake_Timer = 1;
    }

    #endregion
}
