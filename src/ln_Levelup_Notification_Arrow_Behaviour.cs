/*
 * Plays a one-shot pop-up animation on a UI element. Once triggered, a timer runs from 0 to 1 and
 * drives the anchored position along one AnimationCurve, from the starting spot to that spot plus
 * moveVector. It drives the scale from a second curve. At the end the element snaps back to its
 * start and waits for the next trigger. Midway, it copies the current level from the gameplay
 * manager into a Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ln_Levelup_Notification_Arrow_Behaviour : MonoBehaviour
{
    Vector3 initialPosition;
    Vector3 targetPosition;
    public Vector3 moveVector;

    public bool textArrow_Active;

    public AnimationCurve textArrow_Movement;
    float textArrow_Timer;
    float textArrow_Step;

    public AnimationCurve textArrow_Scale;
    float textArrow_Size;

    public float textArrow_Speed;

    public Text arrowNumberText;

    // Start is called before the first frame update
    void Start()
    {
        // Captured once, so later moves of the element do not change where the animation starts or
        // ends.
        initialPosition = this.gameObject.GetComponent<RectTransform>().anchoredPosition;
        targetPosition = initialPosition + moveVector;
    }

    // Update is called once per frame
    void Update()
    {
        if (textArrow_Active == true)
        {         
            // With textArrow_Speed 2 the run lasts half a second. The scale curve is doubled, so a
            // curve value of 1 gives scale 2.
            if (textArrow_Timer < 1)
            {
                // Increment Timer
                textArrow_Timer += Time.deltaTime * textArrow_Speed;

                // Pos Value
                textArrow_Step = textArrow_Movement.Evaluate(textArrow_Timer);
                this.gameObject.GetComponent<RectTransform>().anchoredPosition = Vector3.Lerp(initialPosition, targetPosition, textArrow_Step);

                // Scale Value
                textArrow_Size = textArrow_Scale.Evaluate(textArrow_Timer) * 2;
                this.gameObject.GetComponent<RectTransform>().localScale = new Vector3(textArrow_Size, textArrow_Size, 1);
            }
            if(textArrow_Timer >= 1)
            {
                Reset_LevelUp_Arrow();
            }
            
            // Update arrow number half way through animation (so as not to be distracting)
            if(textArrow_Timer > .5f && textArrow_Timer < .6f)
            {
                // Runs on each frame whose timer falls between 0.5 and 0.6.
                UpdateLevelNumber();
            }
        }
    }

    public void Trigger_LevelUp_Arrow()
    {
        textArrow_Active = true;
    }

    void Reset_LevelUp_Arrow()
    {
        // Only position is restored; scale keeps the last value taken from the curve.
        this.gameObject.GetComponent<RectTransform>().anchoredPosition = initialPosition;
        textArrow_Timer = 0;
        textArrow_Active = false;
    }

    void UpdateLevelNumber()
    {
        int gameLevel = GameObject.FindWithTag("GameplayManager").GetComponent<ln_Gameplay_Manager>().gameLevel;
        arrowNumberText.text = gameLevel.ToString("f0");
    }
}
