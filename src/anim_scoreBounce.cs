using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives an Animator that needs bool parameters "hasScored" and "comboBroken".
/// </summary>
public class anim_scoreBounce : MonoBehaviour
{
    public Animator scoreBounceAnimator;

    public void Start()
    {
        StartScoreBounce();
    }

    //score points
    public void StartScoreBounce()
    {
        //reset the bool and set it true
        scoreBounceAnimator.ResetTrigger("hasScored");
        // ResetTrigger clears a trigger named "hasScored", while SetBool sets a bool of that name.
        // Both only act if a parameter of the matching type exists.
        scoreBounceAnimator.SetBool("hasScored", true);
    }

    //finish score points
    public void FinishScoreBounce()
    {
        //set the bool to false, to finish the animation ondeploy
        scoreBounceAnimator.SetBool("hasScored", false);
    }

    //disappear
    public void DisappearScoreBounce()
    {

        //set the bool to go off screen
        scoreBounceAnimator.SetBool("comboBroken", true);
    }

    //reset disapperance  
    public void ResetScoreBounce()
    {
        //return the multipliers to their initial position
        scoreBounceAnimator.SetBool("comboBroken", false);
    }

}
