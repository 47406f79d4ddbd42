/*
 * Holds the clips that the bonus and debris collision scripts look up on the AudioManager-tagged
 * object.
 */
using UnityEngine;

public class obl_AudioList : MonoBehaviour {

    public AudioClip clipMenuClick;
    public AudioClip clipPlayerDeathExplosion;
    public AudioClip clipBonusCollect;
}
