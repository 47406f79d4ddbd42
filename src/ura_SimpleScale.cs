/*
 * Grows or shrinks its object uniformly at scaleSpeed per second and destroys it at the end point.
 */
using UnityEngine;
using UnityEngine.UI;

public class ura_SimpleScale : MonoBehaviour
{
    public bool isGettingBigger;
    float scaleDirection;
    public float scaleValueStart;

    public float scaleValueMax;
    float scaleValue;
    public float scaleSpeed;

    void Start()
    {
        scaleValue = scaleValueStart;

        // isGettingBigger picks the sign the scale changes by each frame.
        if (isGettingBigger == false) 
        {
            scaleDirection = -1;
        }

        if (isGettingBigger == true) 
        {
            scaleDirection = 1;
        }
    }

    void Update()
    {
        // Scale change
        scaleValue += Time.deltaTime * scaleDirection * scaleSpeed;
        // For example, start 0.5, max 2 and speed 1.5 when growing reach the end in one second.
        transform.localScale = new Vector3(scaleValue, scaleValue, 1);

        // Destroy when getting smaller
        if ((isGettingBigger == false) && (scaleValue <= 0)) 
        {
            Destroy(gameObject);
        }

        // Destroy when reaching max
        if ((isGettingBigger == true) && (scaleValue >= scaleValueMax)) 
        {
            Destroy(gameObject);
        }
    }
}
