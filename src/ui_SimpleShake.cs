/*
 * Shakes a UI element around its starting anchored position. StartShake sets the shake size, and
 * each active frame the element jumps to a random offset within it as it shrinks to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class ui_SimpleShake : MonoBehaviour
{
    Vector3 initialPosition;
    public bool isShakeActive;

    float scale_ShakeAmount;
    public float shakeScale;
    public float shakeDuration;

    // Start is called before the first frame update
    void Start()
    {
       initialPosition = this.gameObject.GetComponent<RectTransform>().anchoredPosition;
    }

    // Update is called once per frame
    void Update()
    {
        if(isShakeActive)
        {
            if(shakeScale > 0)
            {
                // The size drops by 1 every shakeDuration seconds whatever its start, so a size of
                // 3 with a duration of 0.5 dies out in 1.5 seconds.
                shakeScale -= Time.deltaTime / shakeDuration;
            }
        if(shakeScale < 0)
            {
            shakeScale = 0;
            }
           this.gameObject.GetComponent<RectTransform>().anchoredPosition = (initialPosition + (new Vector3(UnityEngine.Random.Range(-shakeScale, shakeScale), UnityEngine.Random.Range(-shakeScale, shakeScale), 0)));

        }
    }

    public void StartShake(float sizeOfShake)
    {
        shakeScale = sizeOfShake;
    }
}
