/*
 * Fades a sprite or a UI image out and then destroys its object. Start forces the chosen component
 * fully opaque. Update waits out fadeDelay and then lowers alpha at a steady rate until it reaches
 * zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class ura_SimpleFade : MonoBehaviour
{
    /// <summary>
    /// Selects which component, SpriteRenderer or Image, is read and written; the object must have
    /// that component.
    /// </summary>
    public FadeObjectType fadeObjectType = new FadeObjectType();
    public float fadeDelay;
    public bool isFadeActive;

    public float fadeTimeInSeconds;
    Color tmpColor;

    public enum FadeObjectType
    {
        sprite,
        image
    }

    void Start() 
    {
        if (fadeObjectType == FadeObjectType.sprite) 
        {
            tmpColor = gameObject.GetComponent<SpriteRenderer>().color;
            tmpColor.a = 1; 
            gameObject.GetComponent<SpriteRenderer>().color = tmpColor;
        }

        if (fadeObjectType == FadeObjectType.image) 
        {
            tmpColor = gameObject.GetComponent<Image>().color;
            tmpColor.a = 1; 
            gameObject.GetComponent<Image>().color = tmpColor;
        }
    }

    void Update()
    {
        // delay fade
        if (fadeDelay > 0) 
        {
            fadeDelay -= Time.deltaTime;
        }

        // Once the delay runs out the fade stays active; setting isFadeActive from outside starts
        // it sooner.
        if (fadeDelay <= 0) 
        {
            isFadeActive = true;
        }

        // apply fade
        if (isFadeActive == true) 
        {
            if (fadeObjectType == FadeObjectType.sprite) 
            {
                tmpColor = gameObject.GetComponent<SpriteRenderer>().color;
                // Alpha falls by 1/fadeTimeInSeconds per second, e.g. 2 seconds gives 0.5 per
                // second; a value of 0 makes the step infinite, so the object goes on the first
                // active frame.
                tmpColor.a -= Time.deltaTime / fadeTimeInSeconds; 
                gameObject.GetComponent<SpriteRenderer>().color = tmpColor;
            }

            if (fadeObjectType == FadeObjectType.image) 
            {
                tmpColor = gameObject.GetComponent<Image>().color;
                tmpColor.a -= Time.deltaTime / fadeTimeInSeconds; 
                gameObject.GetComponent<Image>().color = tmpColor;
            }
        }
        // This check runs every frame, but Start leaves tmpColor at alpha 1, so nothing is
        // destroyed before the fade begins.
        if (tmpColor.a <= 0)
        {
            Destroy(gameObject);
        }
    }
}
