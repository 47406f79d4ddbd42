/*
 * Destroys a moon when an enemy missile or UFO touches it, spawning its explosion and shockwave,
 * shaking the screen and lowering ura_Gameplay_Manager.moonsRemaining, which the wave controller
 * later reads to stamp surviving moons. Any enemy missile or UFO that touches the moon is reset,
 * whether or not the moon was still intact.
 */
using UnityEngine;

public class ura_Moon_Collision : MonoBehaviour
{
    GameObject managerObject;
    GameObject moonExplosionEffectObject;
    public GameObject moonExplosionEffectPrefab;
    GameObject moonExplosionShockwaveObject;
    public GameObject moonExplosionShockwavePrefab;
    bool isMoonDestroyed;

    private void Start()
    {
        this.managerObject = GameObject.FindWithTag("Managers");
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // A second enemy in the same step finds the moon already destroyed and is only reset.
        if (!isMoonDestroyed && (collision.gameObject.tag == "missileEnemy" || collision.gameObject.tag == "ufo"))
        {
            this.moonExplosionEffectObject = Instantiate(this.moonExplosionEffectPrefab, this.transform.position, Quaternion.identity);
            this.moonExplosionShockwaveObject = Instantiate(this.moonExplosionShockwavePrefab, this.transform.position, Quaternion.identity);

            //Only play sound effects if the planet is still present
            if (!this.managerObject.GetComponent<ura_Gameplay_Manager>().isPlanetDestroyed)
            {
                //audio
                GameObject audioGO = GameObject.FindWithTag("AudioManager");
                AudioClip tmpClip = audioGO.GetComponent<ura_AudioList>().clipMoonDeathExplosion;
                audioGO.GetComponent<AudioManager>().PlaySingle(tmpClip, false, 1f);
            }

            //always shake.
            this.managerObject.GetComponent<ura_HUD_Manager>().NegativeUIResponse(2f, 15f, true);

            // Runs once per moon, because DestroyMoon sets the flag checked above before the
            // object is removed.
            this.managerObject.GetComponent<ura_Gameplay_Manager>().moonsRemaining--;
            DestroyMoon();
        }

        //enemies destroyed always on moon contact.
        if (collision.gameObject.tag == "missileEnemy")
        {
            collision.gameObject.GetComponent<ura_Enemy_Missile_Behaviour>().ResetMissile();
        }

        if (collision.gameObject.tag == "ufo")
        {
            collision.gameObject.GetComponent<ura_UFO_Movement>().ResetUFO();
        }
    }

    void DestroyMoon()
    {
        // Destroy takes effect at the end of the frame, so further trigger calls can still arrive;
        // the flag makes them skip the moon's destruction.
        isMoonDestroyed = true;
        Destroy(this.gameObject);
    }

}
