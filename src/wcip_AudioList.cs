/*
 * Holds clips set in the inspector, which the behaviours pass to AudioManager.PlaySingle.
 */
using UnityEngine;

public class wcip_AudioList : MonoBehaviour {

	public AudioClip clipMenuClick;

	[Header("Original")]
	public AudioClip clipAttackerMove;
	public AudioClip clipAttackerShoot;
	public AudioClip clipDefenderShoot;
	public AudioClip clipExplosionDeath;
	public AudioClip clipExplosionImpact;
}
