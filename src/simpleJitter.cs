using UnityEngine;
using System;

/// <summary>
/// Scales the object uniformly every frame to a random factor around its starting x scale, and
/// forces z scale to 1.
/// </summary>
public class simpleJitter : MonoBehaviour
{
    public bool isJitterActive;
    
    float scale_StartValue;
    float scale_JitterAmount;
    public float scale_JitterMultiplierRange;

    // Start is called before the first frame update
    void Start()
    {
        // Only the x scale is recorded, so a non-uniform starting scale ends up uniform.
        scale_StartValue = transform.localScale.x;
    }

    // Update is called once per frame
    void Update()
    {
        if(isJitterActive)
        {

            // With a range of 0.1 and a start of 2, the scale falls between 1.8 and 2.2.
            scale_JitterAmount = scale_StartValue * (1 + UnityEngine.Random.Range(-scale_JitterMultiplierRange, scale_JitterMultiplierRange));
            transform.localScale = new Vector3(scale_JitterAmount, scale_JitterAmount, 1);
        
        }
    }
}
