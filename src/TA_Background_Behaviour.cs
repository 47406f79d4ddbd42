/*
 * Cycles the main camera's background colour through coloursArray, blending each entry into the
 * next over timeToCycleToNextColour seconds. Start picks the first pair; Update advances the blend
 * fraction each frame and picks the next pair when it reaches 1. Both index pairs wrap to the
 * start of the array.
 */
using UnityEngine;
using UnityEngine.UI;

public class TA_Background_Behaviour : MonoBehaviour
{
    #region Color Cycling Through Variables

    /// <summary>
    /// Blend fraction between startColour_bg and endColour_bg; Set_Background_Colours resets it to
    /// 0.
    /// </summary>
    float colourValue = 1;

    //variables for background colour
    public Color[] coloursArray;
    public float timeToCycleToNextColour;
    int thisColour_bg;
    int thatColour_bg;
    Color startColour_bg;
    Color endColour_bg;
    Color currentColour_bg;

    // Variables for Font colour
    public GameObject scoreObject;
    int thisColour_Font = 3;
    int thatColour_Font = 3;
    Color startColour_font;
    Color endColour_font;
    Color currentColour_font;
    #endregion
    
    #region Main Methods

    void Start()
    {
        Set_Background_Colours();
    }

    void Update()
    {
        #region Colour Cycling
        //background colour change
        colourValue += Time.deltaTime / timeToCycleToNextColour;
        // Any overshoot past 1 is dropped, because the blend restarts at exactly 0.
        if (colourValue >= 1)
        {
            Set_Background_Colours();
        }
        currentColour_bg = Color.Lerp(startColour_bg, endColour_bg, colourValue);
        Camera.main.backgroundColor = currentColour_bg;
        #endregion
    }

    /// <summary>
    /// Because thisColour_bg starts at 0 and is incremented first, the cycle begins at index 1.
    /// With 4 colours the pairs run 1→2, 2→3, 3→0, 0→1.
    /// </summary>
    void Set_Background_Colours()
    {
        thisColour_bg++;

        if (thisColour_bg == coloursArray.Length)
        {
            thisColour_bg = 0;
        }
        // The end colour is always the next entry, wrapping to 0 after the last.
        thatColour_bg = thisColour_bg + 1;
        if (thatColour_bg == coloursArray.Length)
        {
            thatColour_bg = 0;
        }

        startColour_bg = coloursArray[thisColour_bg];
        endColour_bg = coloursArray[thatColour_bg];
        colourValue = 0;      
    }

    void Set_Font_Colours()
    {
        thisColour_Font++;

        if (thisColour_Font == coloursArray.Length)
        {
            thisColour_Font = 0;
        }
        thatColour_Font = thisColour_Font + 1;
        if (thatColour_Font == coloursArray.Length)
        {
            thatColour_Font = 0;
        }

        startColour_font = coloursArray[thisColour_Font];
        endColour_font = coloursArray[thatColour_Font];
        colourValue = 0;
    }
    #endregion
}
