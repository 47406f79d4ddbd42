/*
 * Holds the clips that the pickup and obstacle scripts look up on the AudioManager-tagged object.
 */
using UnityEngine;

public class pho_AudioList : MonoBehaviour {

    public AudioClip clipPlayerExplode;
    public AudioClip clipFuelCollect;
}
