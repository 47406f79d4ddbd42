/*
 * Drifts this object around the position it had at Start. Every newPositionTimerReset seconds it
 * picks a new target within 0.1 times distanceMultiplier of that position on x and y. Each frame
 * the object eases part of the remaining gap towards that target.
 */
using UnityEngine;
using System;

public class simple_FloatAbout : MonoBehaviour
{
    public bool isFloatAboutActive;
    /// <summary>
    /// Overwritten in Start, so any Inspector value is replaced.
    /// </summary>
    public Vector3 initialPosition;
    public float newPositionTimerReset;
    float newPositionTimer;
    Vector3 targetPosition;
    public float floatAboutSpeed;
    public float distanceMultiplier;

    // Start is called before the first frame update
    void Start()
    {
        initialPosition = transform.position;
        newPositionTimer = newPositionTimerReset;
        targetPosition = initialPosition;
    }

    // Update is called once per frame
    void Update()
    {
        if(isFloatAboutActive)
        {
        
        	transform.position = Vector3.Lerp(transform.position, targetPosition, Time.deltaTime * floatAboutSpeed);


            newPositionTimer -= Time.deltaTime;
            if(newPositionTimer <= 0)
            {
                targetPosition = initialPosition + (new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), 0)) * distanceMultiplier;
                newPositionTimer = newPositionTimerReset;
            }

        }
    }
}
