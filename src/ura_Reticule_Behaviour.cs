/*
 * Shows the target marker at full opacity when ActivateReticule is called, then fades it out over
 * one second, as alpha drops by 1 per second from 1.
 */
using UnityEngine;

public class ura_Reticule_Behaviour : MonoBehaviour
{
    public bool isVisible;
    void Start()
    {

    }

    void Update()
    {
        if (this.isVisible)
        {
            Color tmpColour = this.gameObject.GetComponent<SpriteRenderer>().color;
            tmpColour.a -= Time.deltaTime * 1f;
            this.gameObject.GetComponent<SpriteRenderer>().color = tmpColour;
            if (tmpColour.a <= 0f)
            {
                tmpColour.a = 0f;
                this.isVisible = false;
            }
        }
    }

    /// <summary>
    /// A new shot restarts the fade from full opacity even if the last fade has not finished.
    /// </summary>
    public void ActivateReticule()
    {
        Color tmpColour = this.gameObject.GetComponent<SpriteRenderer>().color;
        tmpColour.a = 1f;
        this.gameObject.GetComponent<SpriteRenderer>().color = tmpColour;
        this.isVisible = true;
    }
}
