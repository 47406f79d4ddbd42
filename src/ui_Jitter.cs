/*
 * Shakes a UI element continuously by moving its anchoredPosition to a random offset of up to
 * jitterScale_Position on x and y from its starting position, once every jitterDelayTimer_Reset
 * seconds.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class ui_Jitter : MonoBehaviour
{
    Vector3 initialPosition;
    public float jitterDelayTimer_Reset;
    float jitterDelayTimer_Current;
    public float jitterScale_Position;
    // Start is called before the first frame update
    void Start()
    {
        initialPosition = this.gameObject.GetComponent<RectTransform>().anchoredPosition;
    }

    // Update is called once per frame
    void Update()
    {
        // The timer starts at 0, so the first jump happens on the first frame.
        jitterDelayTimer_Current -= Time.deltaTime;
        if(jitterDelayTimer_Current <= 0)
        {
            this.gameObject.GetComponent<RectTransform>().anchoredPosition = initialPosition + (new Vector3(UnityEngine.Random.Range(-jitterScale_Position, jitterScale_Position), UnityEngine.Random.Range(-jitterScale_Position, jitterScale_Position), 0));
            jitterDelayTimer_Current = jitterDelayTimer_Reset;
        }
    }
}
