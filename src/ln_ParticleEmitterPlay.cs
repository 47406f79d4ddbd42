/*
 * Starts this object's ParticleSystem once, as soon as the object initializes.
 */
using UnityEngine;

public class ln_ParticleEmitterPlay : MonoBehaviour
{
    void Start()
    {
        this.gameObject.GetComponent<ParticleSystem>().Play();
    }
}
