/*
 * Controls one ammo icon image. RecoverAmmoUI restores startColour. FadeAmmoUI switches to
 * fadeColour and then lowers alpha by 2 per second until it reaches zero, about half a second from
 * full. ura_HUD_Manager chooses which to call by comparing ammoUI_ID with the shots remaining.
 */
using UnityEngine;
using UnityEngine.UI;

public class ura_Ammo_UI_Behaviour : MonoBehaviour
{
    public int ammoUI_ID;

    private bool ammoUIFade;
    public Color startColour;
    public Color fadeColour;
    

    // Start is called before the first frame update
    void Start()
    {
        RecoverAmmoUI();
    }

    // Update is called once per frame
    void Update()
    {
        if (ammoUIFade)
        {
            Color colourFade = gameObject.GetComponent<Image>().color;
            colourFade.a -= Time.deltaTime * 2.0f;
            gameObject.GetComponent<Image>().color = colourFade;

            if (colourFade.a <= 0.0f)
            {
                ammoUIFade = false;
            }
        }
    }

    public void FadeAmmoUI()
    {
        // Starting only from exactly full alpha means repeated calls during or after a fade do not
        // restart it.
        if (gameObject.GetComponent<Image>().color.a == 1.0f)
        {
            gameObject.GetComponent<Image>().color = fadeColour;
            ammoUIFade = true;
        }
    }

    public void RecoverAmmoUI()
    {
        gameObject.GetComponent<Image>().color = startColour;
    }
}
