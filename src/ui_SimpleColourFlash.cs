/*
 * Briefly tints this object's Image. FlashColour sets a timer, and each frame the colour lies
 * between colour_Idle and colour_Flash by that timer as it counts down to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class ui_SimpleColourFlash : MonoBehaviour
{
    public Color colour_Idle;
    public Color colour_Flash;
    float colourTimer_Current;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(colourTimer_Current > 0)
        {
            colourTimer_Current -= Time.deltaTime;
        }
        if(colourTimer_Current < 0)
            {
            colourTimer_Current = 0;
            }
       
       // Color.Lerp clamps t at 1, so a value of 2 holds the full flash colour for a second and
       // then fades over the next second.
       this.gameObject.GetComponent<Image>().color = Color.Lerp(colour_Idle, colour_Flash, colourTimer_Current); 
    }
    public void FlashColour(float timerBarColourValue)
    {
        colourTimer_Current = timerBarColourValue;
    }
}
