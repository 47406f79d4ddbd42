using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the score with a bright flash that fades to a dull colour, or hides it.
/// </summary>
public class ln_GameScore_Behaviour : MonoBehaviour
{
    public Color text_BrightFlash;
    public Color text_DullColour;
    public Color text_Invisible;

    Color text_TargetColour; // Used in lerping to create fading effect

    // Start is called before the first frame update
    void Start()
    {
        ScoreText_Disable();
    }

    // Update is called once per frame
    void Update()
    {
        // Fade text back to dull (from GameFinish_flashBright)
        this.gameObject.GetComponent<Text>().color = Color.Lerp(this.gameObject.GetComponent<Text>().color, text_TargetColour, Time.deltaTime * 2f);
    }

    // Functions below are triggered via UI_Manager & TitleScreen_Manager
    public void ScoreText_FlashBright()
    {
        this.gameObject.GetComponent<Text>().color = text_BrightFlash;
        // Flash starts bright and Update eases it to dull from this point.
        text_TargetColour = text_DullColour;

        // Pulse size
        this.gameObject.GetComponent<ln_Simple_SizePulse>().SetToMaxSize();
    }

    public void ScoreText_Disable()
    {
        this.gameObject.GetComponent<Text>().color = text_Invisible;
        text_TargetColour = text_Invisible;
    }
}
