/*
 * Inspector-assigned clips that gameplay scripts look up on the audio manager object and play.
 */
using UnityEngine;

public class Jam_AudioList : MonoBehaviour
{

    public AudioClip clipTicking;
    public AudioClip clipItemCollect;
    public AudioClip clipMovement;
    public AudioClip clipGameOver;
}
