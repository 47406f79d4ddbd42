/*
 * Keeps the score and timer HUD in step with the gameplay manager and plays feedback effects on
 * it. Every frame Update copies gameTimer and gameScore from the manager found in Start into the
 * timer bar and both score texts. Other code calls UpdateScore and UpdateTimer to pulse and shake
 * those same objects. TriggerRisingScoreUI turns a world position into a floating score label on
 * the Canvas. Start must run before the first Update, because TimerCountdown reads managerObject.
 */
using UnityEngine;
using UnityEngine.UI;


public class sbd_HUD_Manager : MonoBehaviour
{
    GameObject managerObject;

    public GameObject score_Text;
    public GameObject score_Value_Light;
    public GameObject score_Value_Shadow;

    public GameObject timer_Text;
    public GameObject timer_Value_Background;
    public GameObject timer_Value_Fill;

    public GameObject risingScore_Prefab;

    /// <summary>
    /// Holds the prefix chosen in TriggerRisingScoreUI and is only read there.
    /// </summary>
    string symbol; // Plus or nothing
    
    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindWithTag("Managers");
    }

    // Update is called once per frame
    void Update()
    {
        TimerCountdown();
    }


    public void UpdateScore()
    {
        // Both score texts get the same pulse, and both labels get the same shake, so each pair
        // moves together.
        score_Value_Light.GetComponent<uiSimplePulse>().SetFontSize(3f);
        score_Value_Shadow.GetComponent<uiSimplePulse>().SetFontSize(3f);

        score_Text.GetComponent<ui_SimpleShake>().StartShake(4f);
        timer_Text.GetComponent<ui_SimpleShake>().StartShake(4f);
    }

    public void UpdateTimer(float timerBarColourValue)
    {
        score_Text.GetComponent<ui_SimpleShake>().StartShake(4f);
        timer_Text.GetComponent<ui_SimpleShake>().StartShake(4f);

        timer_Value_Fill.GetComponent<ui_SimpleColourFlash>().FlashColour(timerBarColourValue);
    }

    void TimerCountdown() 
    {
        // The bar fill is the timer over 60 seconds, e.g. 45 left gives 0.75; Image keeps
        // fillAmount within 0 to 1, so a timer above 60 shows a full bar.
        timer_Value_Fill.GetComponent<Image>().fillAmount = managerObject.GetComponent<sbd_Gameplay_Manager>().gameTimer / 60f;
        // "f0" prints the score with no decimal places; the light and shadow texts always get the
        // same string.
        score_Value_Light.GetComponent<Text>().text = managerObject.GetComponent<sbd_Gameplay_Manager>().gameScore.ToString("f0");
        score_Value_Shadow.GetComponent<Text>().text = managerObject.GetComponent<sbd_Gameplay_Manager>().gameScore.ToString("f0");
    }

    public void TriggerRisingScoreUI(Vector3 missileDeathPosition, int scoreValue, Color flowerColour)
    {
        // get view position of missile
        missileDeathPosition.y += 2f;
        // Viewport coordinates run 0 to 1 across the camera view, so 0.5 is the centre.
        Vector3 viewportPosition = Camera.main.WorldToViewportPoint(missileDeathPosition);

        // get sizing of ui canvas
        GameObject tmpUICanvas = GameObject.Find("Canvas");
        RectTransform CanvasRect = tmpUICanvas.GetComponent<RectTransform>();
        float tmpUICanvasWidth = CanvasRect.sizeDelta.x;
        float tmpUICanvasHeight = CanvasRect.sizeDelta.y;
        float tmpUIAspectRatio = tmpUICanvasWidth / tmpUICanvasHeight;
        // Doubling the orthographic size gives the full visible height in world units.
        float tmpCameraOrthSize = Camera.main.orthographicSize * 2;

        // apply world view to ui
        // https://forum.unity.com/threads/determine-canvas-width-from-camera.544569/
        float tmpUIAdjustedPixelViewX = (( viewportPosition.x * tmpCameraOrthSize) - (tmpCameraOrthSize * 0.5f) ) * tmpUIAspectRatio;
        // Viewport values are re-centred so the view's middle maps to 0, e.g. orthographic size 10
        // gives 20, and viewport x 0.75 gives (15 - 10) times the aspect ratio; with a 1920 by
        // 1080 canvas that is about 8.9, while viewport y 0.5 gives 0.
        float tmpUIAdjustedPixelViewY = ( viewportPosition.y * tmpCameraOrthSize) - (tmpCameraOrthSize * 0.5f);
        Vector3 tmpUIAdjustedPixelViewPosition = new Vector3(tmpUIAdjustedPixelViewX, tmpUIAdjustedPixelViewY, 0f);

        GameObject tmpRisingScoreUI = Instantiate(risingScore_Prefab);
        // Passing false keeps the prefab's local layout relative to the Canvas instead of
        // preserving its world placement; the position is set on the next line after parenting.
        tmpRisingScoreUI.transform.SetParent(tmpUICanvas.transform, false);
        tmpRisingScoreUI.GetComponent<RectTransform>().position = tmpUIAdjustedPixelViewPosition;
        // The label text sits on the prefab's first child, so the prefab needs at least one child
        // with a Text component.
        GameObject tmpUIObject = tmpRisingScoreUI.transform.GetChild(0).gameObject;


        // Only positive values get a "+"; zero shows "0", and negative values keep the minus sign
        // that ToString writes.
        if (scoreValue > 0)
        {
            symbol = "+";
        }
        else
        {
            symbol = "";
        }
        
        tmpUIObject.GetComponent<Text>().text = symbol + scoreValue.ToString("f0");
        tmpUIObject.GetComponent<Text>().color = flowerColour;
    }
}
