/*
 * Each frame, shows this life icon when the parent defender has at least lifeValue lives and hides
 * it otherwise. It does this by setting the sprite's alpha to 1 or 0. For example, with lifeValue
 * 3 and 2 lives left, the icon is hidden.
 */
using UnityEngine;

public class wcip_Life_Behaviour : MonoBehaviour
{

    void Start()
    {
        
    }

    void Update()
    {
        UpdateLivesDisplay();
    }

    /// <summary>
    /// The life count at which this icon is still visible; each icon under the defender would carry
    /// its own threshold.
    /// </summary>
    public float lifeValue;
    public void UpdateLivesDisplay()
    {
        if(transform.parent.GetComponent<wcip_Defender_Behaviour>().defender_Lives < lifeValue)
        {
            Color tempColour = gameObject.GetComponent<SpriteRenderer>().color;
            tempColour.a = 0;
            gameObject.GetComponent<SpriteRenderer>().color = tempColour;
        }
        else if (transform.parent.GetComponent<wcip_Defender_Behaviour>().defender_Lives >= lifeValue)
        {
            Color tempColour = gameObject.GetComponent<SpriteRenderer>().color;
            tempColour.a = 1;
            gameObject.GetComponent<SpriteRenderer>().color = tempColour;
        }
    }


}
