/*
 * Holds Inspector-assigned clips that scripts read from the AudioManager-tagged object to pass to
 * AudioManager.PlaySingle.
 */
using UnityEngine;

public class Ven_AudioList : MonoBehaviour
{
    public AudioClip clipDefenderShoot;
    public AudioClip clipDefenderDeath;

    public AudioClip clipAttackerExplosion;
    public AudioClip clipScoreChange;

}
