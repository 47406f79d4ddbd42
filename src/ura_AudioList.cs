/*
 * Holds audio clip references set in the inspector for other components to play;
 * clipMissileExplosion is an array, so it can hold several explosion clips.
 */
using UnityEngine;

public class ura_AudioList : MonoBehaviour
{
    public AudioClip clipMenuClick;
    public AudioClip clipPlanetDeathExplosion;
    public AudioClip clipMoonDeathExplosion;

    public AudioClip clipMissileFire;
    public AudioClip[] clipMissileExplosion;
    public AudioClip clipEnemyDeath;

    public AudioClip clipUFOMove;

    public AudioClip clipResultsUISlide;
    public AudioClip clipResultsMoonStampPositive;
    public AudioClip clipResultsMoonStampNegative;
    public AudioClip clipResultsScoreBonus;

    public AudioClip clipScoreIncrease;
}
