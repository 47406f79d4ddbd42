/*
 * Holds the score tick clip that numberCountingUp plays through AudioManager while counting.
 */
using UnityEngine;

public class results_AudioList : MonoBehaviour
{
    public AudioClip clipScoreTick;
}
