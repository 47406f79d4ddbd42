/*
 * Holds Inspector-assigned clips; the deck manager takes this component from the
 * AudioManager-tagged object and passes its clips to AudioManager.
 */
using UnityEngine;

public class menu_AudioList : MonoBehaviour
{
    public AudioClip clipTestAudio;

    public AudioClip clipDeck_ButtonPress;
    public AudioClip clipDeck_ButtonPopup;
    public AudioClip clipDeck_TapeWhirring;
    public AudioClip clipDeck_CassetteInsert;
    public AudioClip clipDeck_CloseLid;

    public AudioClip clipCassette_Impact;
    public AudioClip clipCassette_Pickup;
    public AudioClip clipCassette_Drop;
}
