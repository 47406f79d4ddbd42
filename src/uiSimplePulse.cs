/*
 * Pulses this object's Text font. SetFontSize sets the size to the starting size times fontScale,
 * and Update lowers it by pulseActionSpeed points per second until it is back at the starting
 * size.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiSimplePulse : MonoBehaviour
{
    float fontSize_Initial;
    float fontSize_Current;
    public float pulseActionSpeed;
    // Start is called before the first frame update
    void Start()
    {
        fontSize_Initial = this.gameObject.GetComponent<Text>().fontSize;
    }

    // Update is called once per frame
    void Update()
    {
        if(this.gameObject.GetComponent<Text>().fontSize > fontSize_Initial)
        {
            fontSize_Current -= Time.deltaTime * pulseActionSpeed;
            this.gameObject.GetComponent<Text>().fontSize = (int)fontSize_Current;
        }
        
        // The truncating cast can land below the starting size, so the size is snapped back up.
        if(this.gameObject.GetComponent<Text>().fontSize < fontSize_Initial)
        {
            this.gameObject.GetComponent<Text>().fontSize = (int)fontSize_Initial;
        }
    }

    public void SetFontSize(float fontScale)
    {
        fontSize_Current = fontSize_Initial * fontScale;
        this.gameObject.GetComponent<Text>().fontSize = (int)fontSize_Current;
    }
}
