/*
 * Gives a UI image one of four Inspector colours for the moon's states, starting invisible. Each
 * call replaces the whole colour, alpha included.
 */
using UnityEngine;
using UnityEngine.UI;

public class ura_Moon_UI_Behaviour : MonoBehaviour
{
    public Color invisibleColour;
    public Color visibleColour;
    public Color aliveColour;
    public Color deadColour;

    // Start is called before the first frame update
    void Start()
    {
        Colour_MoonDisappears();    
    }

    public void Colour_MoonAppears()
    {
        gameObject.GetComponent<Image>().color = visibleColour;
    }

    public void Colour_MoonIsAlive()
    {
        gameObject.GetComponent<Image>().color = aliveColour;
    }

    public void Colour_MoonIsDead()
    {
        gameObject.GetComponent<Image>().color = deadColour;
    }

    public void Colour_MoonDisappears()
    {
        gameObject.GetComponent<Image>().color = invisibleColour;
    }
}
