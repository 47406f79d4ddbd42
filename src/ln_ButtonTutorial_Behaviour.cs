/*
 * Sets the tutorial button Animator's "isEnabled" bool, so the Animator's transitions decide how
 * showing and hiding look.
 */
using UnityEngine;

public class ln_ButtonTutorial_Behaviour : MonoBehaviour
{
    public Animator buttonTutorialAnimator;

    public void ButtonTutorialEnable()
    {
        buttonTutorialAnimator.SetBool("isEnabled", true);
    }

    public void ButtonTutorialDisable()
    {
        buttonTutorialAnimator.SetBool("isEnabled", false);
    }
}
