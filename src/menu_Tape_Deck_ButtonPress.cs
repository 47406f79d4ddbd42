/*
 * Forwards a click on a deck button to the menu_Tape_Deck_Manager on its parent, choosing the
 * method by buttonType.
 */
using UnityEngine;

public class menu_Tape_Deck_ButtonPress : MonoBehaviour
{
    public enum ButtonType {rewind, play, forward, stop, eject};

    public ButtonType buttonType;

    void OnMouseDown()
    {
        if (buttonType == ButtonType.rewind)
        {
            // The manager must sit on the direct parent; the separate ifs still run only the one
            // branch matching buttonType.
            transform.parent.GetComponent<menu_Tape_Deck_Manager>().Button_Rewind();
        }

        if (buttonType == ButtonType.play)
        {
            transform.parent.GetComponent<menu_Tape_Deck_Manager>().Button_Play();
        }

        if (buttonType == ButtonType.forward)
        {
            transform.parent.GetComponent<menu_Tape_Deck_Manager>().Button_Forward();
        }

        if (buttonType == ButtonType.stop)
        {
            transform.parent.GetComponent<menu_Tape_Deck_Manager>().Button_Stop();
        }

        if (buttonType == ButtonType.eject)
        {
            transform.parent.GetComponent<menu_Tape_Deck_Manager>().Button_Eject();
        }
    }
}
