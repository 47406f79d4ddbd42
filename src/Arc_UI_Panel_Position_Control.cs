/*
 * Slides a UI panel between its editor position and that position shifted by
 * targetPositionModifier. The two slide methods only set the target, and Update moves
 * localPosition toward it at slideSpeed units per second. With isResetOnTimer set, the panel is
 * sent back to its start after resetTimer_Reset seconds, and the timer then switches itself off.
 */
using UnityEngine;
using UnityEngine.UI;

public class Arc_UI_Panel_Position_Control : MonoBehaviour
{
    public enum StartState { start, end };
    public StartState startState;

    private Vector3 startPosition;
    public Vector3 targetPositionModifier;
    private Vector3 endPosition;

    private Vector3 targetPosition;
    public float slideSpeed;

    public bool isResetOnTimer;
    public float resetTimer_Reset;
    private float resetTimer_Current;

    // Customisable content
    public GameObject panel_Image;
    public GameObject panel_Text;

    // Start is called before the first frame update
    void Start()
    {
        startPosition = gameObject.GetComponent<RectTransform>().localPosition;
        targetPosition = startPosition;
        // Example: a start of (0,-200,0) with a modifier of (0,150,0) gives an end of (0,-50,0).
        endPosition = startPosition + targetPositionModifier;

        resetTimer_Current = resetTimer_Reset;
    }

    // Update is called once per frame
    void Update()
    {
        gameObject.GetComponent<RectTransform>().localPosition = Vector3.MoveTowards(gameObject.GetComponent<RectTransform>().localPosition, targetPosition, Time.deltaTime * slideSpeed);

        if (isResetOnTimer == true)
        {
            resetTimer_Current -= Time.deltaTime;

            if (resetTimer_Current <= 0.0f)
            {
                UI_Panel_Slide_ToStartPosition();
                Reset_TheResetTimer();
            }
        }
    }

    public void Customise_Panel(Sprite image, string text)
    {
        panel_Image.GetComponent<Image>().sprite = image;
        panel_Text.GetComponent<Text>().text = text;
    }

    public void UI_Panel_Slide_ToTargetPosition()
    {
        targetPosition = endPosition;
    }

    public void UI_Panel_Slide_ToStartPosition()
    {
        targetPosition = startPosition;
    }

    private void Reset_TheResetTimer()
    {
        // Clearing the flag makes the timed return fire only once; setting isResetOnTimer again
        // restarts a full countdown.
        isResetOnTimer = false;
        resetTimer_Current = resetTimer_Reset;
    }
}
