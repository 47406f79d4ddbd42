/*
 * Shows or hides a UI Text by swapping its colour between two Inspector colours; Start makes it
 * invisible until ScoreTitle_Enable is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class ln_GameTitle_Behaviour : MonoBehaviour
{
    // Functions below are triggered via UI_Manager & TitleScreen_Manager
    public Color visibleColour;
    public Color invisibleColour;

    public void Start()
    {
        this.gameObject.GetComponent<Text>().color = invisibleColour;
    }

    public void ScoreTitle_Enable()
    {
        this.gameObject.GetComponent<Text>().color = visibleColour;
    }

    public void ScoreTitle_Disable()
    {
        this.gameObject.GetComponent<Text>().color = invisibleColour;
    }
}
