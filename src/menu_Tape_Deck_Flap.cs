using UnityEngine;

/// <summary>
/// Clicking the open flap closes it. This works through Button_Eject, so it has no effect unless
/// the deck is stopped.
/// </summary>
public class menu_Tape_Deck_Flap : MonoBehaviour
{
    private GameObject deckManagerObject;

    // Start is called before the first frame update
    void Start()
    {
        // Looked up once, so the deck manager must already exist when this Start runs.
        deckManagerObject = GameObject.FindWithTag("TapeDeckManager");
    }

    void OnMouseDown()
    {
        //This is a fast way to close the deck lid instead of pressing eject again.
        if (deckManagerObject.GetComponent<menu_Tape_Deck_Manager>().isDeckOpen == true)
        {
            deckManagerObject.GetComponent<menu_Tape_Deck_Manager>().Button_Eject();
        }
    }
}
