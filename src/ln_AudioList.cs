/*
 * Inspector-assigned audio clips kept on one component, so other scripts can fetch each clip by
 * its field.
 */
using UnityEngine;

public class ln_AudioList : MonoBehaviour
{
    public AudioClip clipMenuClick;
    public AudioClip clipPlayerDeathExplosion;
    public AudioClip clipMissileFire;
    public AudioClip clipWallImpact;
    public AudioClip clipWallExplosion;
    public AudioClip clipButtonAppear;
    public AudioClip clipMultiplier;
    public AudioClip clipLazarenkoWilsonShout;
}
