using UnityEngine;

/// <summary>
/// Paints the SpriteRenderer every frame, blending from flashColour back to idleColour as a timer
/// runs down from 1 to 0 over flashDuration seconds. A new idleColour shows at once.
/// </summary>
public class simpleColourFlash : MonoBehaviour
{
    public Color idleColour;
    public Color flashColour;
    public float flashDuration;
    float colourTimer_Current;

    // Update is called once per frame
    void Update()
    {
        if (colourTimer_Current > 0)
        {
            // A flashDuration of zero makes this divide by zero.
            colourTimer_Current -= Time.deltaTime / flashDuration;
        }
        if (colourTimer_Current < 0)
        {
            colourTimer_Current = 0;
        }

        gameObject.GetComponent<SpriteRenderer>().color = Color.Lerp(idleColour, flashColour, colourTimer_Current);
    }

    /// <summary>
    /// Starts the flash again from the full flash colour, even if one is already running.
    /// </summary>
    public void TriggerColourFlash()
    {
        colourTimer_Current = 1;
    }
}
