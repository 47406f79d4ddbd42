using UnityEngine;

/// <summary>
/// Lerps from the starting colour to the flash colour and back to idle over flashDuration seconds.
/// </summary>
public class SE_SkyColour : MonoBehaviour
{
    Color idleColour;
    Color targetColour;

    float colourValue = 0.0f;
    public float flashDuration;

    // Start is called before the first frame update
    void Start()
    {
        idleColour = gameObject.GetComponent<SpriteRenderer>().color;
    }

    // Update is called once per frame
    void Update()
    {
        //Update sky colour
        Color currentColour = Color.Lerp(idleColour, targetColour, colourValue);
        gameObject.GetComponent<SpriteRenderer>().color = currentColour;

        //Colour timer
        if (colourValue > 0)
        {
            // A flashDuration of zero makes this divide by zero.
            colourValue -= Time.deltaTime / flashDuration;
        }
        else
        {
            colourValue = 0;
        }
    }

    public void Flash_Sky(Color flashColour)
    {
        targetColour = flashColour;
        colourValue = 1.0f;
    }
}
