/*
 * Sets an Image sprite and a caption from tutorialType at start. The enum order matches
 * controlTypes_Sprites indices 0 to 4, so the array needs five sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class tutorial_Image_Override : MonoBehaviour
{
    public enum TutorialType {LMB, RMB, cursorctrl, keyboard, cursors}
    public TutorialType tutorialType;
    public Sprite[] controlTypes_Sprites;
    public Text tutorialTextObject;


    // Start is called before the first frame update
    void Start()
    {
        // Each check is a separate if, but a given tutorialType matches only one of them.
        if (tutorialType == TutorialType.LMB)  
        {
            gameObject.GetComponent<Image>().sprite = controlTypes_Sprites[0];
            // LMB and RMB show different sprites but share the caption "Tap!".
            tutorialTextObject.GetComponent<Text>().text = "Tap!";
        }
        if (tutorialType == TutorialType.RMB)
        {
            gameObject.GetComponent<Image>().sprite = controlTypes_Sprites[1];
            tutorialTextObject.GetComponent<Text>().text = "Tap!";
        }
        if (tutorialType == TutorialType.cursorctrl)
        {
            gameObject.GetComponent<Image>().sprite = controlTypes_Sprites[2];
            tutorialTextObject.GetComponent<Text>().text = "Cursor & Ctrl";
        }
        if (tutorialType == TutorialType.keyboard)
        {
            gameObject.GetComponent<Image>().sprite = controlTypes_Sprites[3];
            tutorialTextObject.GetComponent<Text>().text = "keyboard";
        }
        if (tutorialType == TutorialType.cursors)
        {
            gameObject.GetComponent<Image>().sprite = controlTypes_Sprites[4];
            tutorialTextObject.GetComponent<Text>().text = "Cursors";
        }
    }
}
