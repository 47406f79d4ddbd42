/*
 * Inspector-assigned sound clips that bomb code looks up and plays.
 */
using UnityEngine;

public class sbd_AudioList : MonoBehaviour
{
    public AudioClip clipMenuClick;

    public AudioClip clipBombDrop;
    public AudioClip clipExplosion_Normal;
    public AudioClip clipExplosion_Big;

}
