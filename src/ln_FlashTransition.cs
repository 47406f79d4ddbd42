using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the flash image to transparent at fadeSpeed alpha per second.
/// </summary>
public class ln_FlashTransition : MonoBehaviour
{
    public float fadeSpeed;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Fade flash image alpha value down to 0
        if (this.gameObject.GetComponent<Image>().color.a > 0)
        {
            Color tempColor = this.gameObject.GetComponent<Image>().color;
            // Alpha can drop a little below 0 on the last frame, which stops further fading.
            tempColor.a -= Time.deltaTime * fadeSpeed;
            this.gameObject.GetComponent<Image>().color = tempColor;
        }
    }
}
