/*
 * Holds the audio clips assigned in the editor for menu clicks and virus events.
 */
using UnityEngine;

public class gv_AudioList : MonoBehaviour
{
    public AudioClip clipMenuClick;

    public AudioClip clipVirusDeathShockwave;
    public AudioClip clipVirusExplosion;
    public AudioClip clipVirusPopReset;
    public AudioClip clipVirusMutate;
}
