using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a fire button once its level is reached and plays its press pulse.
/// </summary>
public class ln_Button_Appearance : MonoBehaviour
{
    GameObject audioManagerObject;

    public int levelButtonWillAppear;
    public Animator hudButtonAnimator;

    /// <summary>
    /// After this one-second delay, MakeButtonActive runs every frame; its buttonActive check stops
    /// repeats.
    /// </summary>
    float firstButtonActivationTimer = 1f;

    bool buttonPress_isActive;
    public AnimationCurve buttonPress_Animation;
    float buttonPress_Timer;
    float buttonPress_Scale;
    public float buttonPress_Speed;    

    void Start()
    {
        audioManagerObject = GameObject.FindWithTag("AudioManager");
        // Buttons start hidden and non-interactable until MakeButtonActive reveals them.
        ButtonDisappear();
    }

    void Update()
    {
        // Lowest HUD button on screen (Level 1) leniency timer to prevent accidental early fires just before the game even starts
        if (firstButtonActivationTimer > 0)
        {
            firstButtonActivationTimer -=Time.deltaTime;
        }
        if (firstButtonActivationTimer <= 0)
        {
            // Any button whose level is passed over before the check sees it never appears,
            // because the match is exact.
            MakeButtonActive();
        }

        // Button scale pulsing effect
        if (buttonPress_isActive)
        {
            if (buttonPress_Timer < 1)
            {
                // Timer
                buttonPress_Timer += Time.deltaTime * buttonPress_Speed;

                // Value
                buttonPress_Scale = buttonPress_Animation.Evaluate(buttonPress_Timer) * 56f;
                // The curve is scaled by 56, so a curve value of 1 gives a 56 by 56 button.
                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector3(buttonPress_Scale, buttonPress_Scale, 1);
            }

            // Animation end - Reset parameters
            if (buttonPress_Timer >= 1)
            {
                // The last step can leave the timer past 1 with the size at the curve value there,
                // not exactly 1.
                buttonPress_Timer = 0;
                buttonPress_isActive = false;
            }
        }
    }

    public void MakeButtonActive()
    {
        // Check if button is not already marked as active
        if (this.gameObject.GetComponent<ln_Button_Firing>().buttonActive == false)
        {
            int gameLevel = GameObject.FindWithTag("GameplayManager").GetComponent<ln_Gameplay_Manager>().gameLevel;

            // Check if button is supposed to appear on game's current level. Subtracting 1 from game level as buttons have a one level lag of appearance
            if (levelButtonWillAppear == gameLevel - 1)
            {
                // Make button visible and active
                ButtonAppear();

                // Allow button raycast to detect clicks
                this.gameObject.GetComponent<Image>().raycastTarget = true;

                // Play button appear sound
                audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<ln_AudioList>().clipButtonAppear);

                // Set button to be active
                this.gameObject.GetComponent<ln_Button_Firing>().buttonActive = true;
            }
        }
    }

    public void TriggerButtonPressAnimation()
    {
        // Reset timer and activate animation
        buttonPress_Timer = 0;
        buttonPress_isActive = true;
    }

    public void ButtonDisappear()
    {
        // Make button invisible and inactive
        this.gameObject.GetComponent<Image>().enabled = false;
        this.gameObject.GetComponent<Button>().interactable = false;
    }

    public void ButtonAppear()
    {
        // Make button visible and active
        this.gameObject.GetComponent<Image>().enabled = true;
        this.gameObject.GetComponent<Button>().interactable = true;
    }
}
