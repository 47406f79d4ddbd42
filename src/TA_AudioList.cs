/*
 * Holds four Inspector-assigned clips that gameplay scripts fetch from the AudioManager-tagged
 * object.
 */
using UnityEngine;

public class TA_AudioList : MonoBehaviour
{
    // Variables for audio references
    public AudioClip clipPlayerUpgrade;
    public AudioClip clipPlayerDeathExplosion;
    public AudioClip clipBonusCollect;
    public AudioClip clipScoreIncrease;
}
