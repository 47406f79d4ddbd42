/*
 * Holds the sound clips that the enemy, bullet and gameplay scripts read from the
 * AudioManager-tagged object and pass to AudioManager.PlaySingle.
 */
using UnityEngine;

public class SE_AudioList : MonoBehaviour
{
    public AudioClip clipPlayerJump;
    public AudioClip clipPlayerLand;
    public AudioClip clipPlayerHit;
    public AudioClip clipPlayerDeath;
    public AudioClip clipPlayerBulletFire;
    public AudioClip clipPlayerRocketFire;
    public AudioClip clipPlayerRocketExplode;
    public AudioClip clipEnemyFiring;
    public AudioClip clipEnemyDeathExplosion;
    public AudioClip clipEnemyHitExplosion;
}
