/*
 * Flickers this object's Text colour by picking a random entry of colourToFlicker every
 * colourFlickerTimer_Reset seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ui_SimpleColourFlicker : MonoBehaviour
{
    float colourFlickerTimer_Current;
    public float colourFlickerTimer_Reset;
    public Color[] colourToFlicker;

    // Start is called before the first frame update
    void Start()
    {
        colourFlickerTimer_Current = colourFlickerTimer_Reset;
    }

    // Update is called once per frame
    void Update()
    {
        colourFlickerTimer_Current -= Time.deltaTime;
        if(colourFlickerTimer_Current <= 0)
        {
            // The integer overload of Random.Range excludes the maximum, so every index from 0 to
            // Length - 1 can come up.
            int rndColour = UnityEngine.Random.Range(0, colourToFlicker.Length);
            this.gameObject.GetComponent<Text>().color = colourToFlicker[rndColour];
            colourFlickerTimer_Current = colourFlickerTimer_Reset;
        }
    }
}
