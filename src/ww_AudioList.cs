/*
 * Holds the clips that other components fetch from the AudioManager-tagged object and pass to its
 * PlaySingle.
 */
using UnityEngine;

public class ww_AudioList : MonoBehaviour
{
    public AudioClip clipMenuClick;
    public AudioClip clipJump;
    public AudioClip clipJumpLand;
    public AudioClip clipFlipUp;
    public AudioClip clipFlipDown;
    public AudioClip clipFinishLine;
    public AudioClip clipBonusCollect;
    public AudioClip clipDeathExplosion;
}
