using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the HUD border shake, ammo icons, rising score popups and the friendly fire text.
/// </summary>
public class ura_HUD_Manager : MonoBehaviour
{
    private GameObject[] ammoUIArray;
    private GameObject managerObject;

    public GameObject waveNotificationObject;
    public GameObject topBorderObject;
    public GameObject bottomBorderObject;
    public bool isHUDshaking;
    public AnimationCurve hudShakeAnimationCurve;
    public float hudShakeTimer; // do not manually adjust, is set by the function NegativeUIResponse
    private float hudShakeTimerModifier;
    private float hudShakeScale;
    private Color initialColour;
    public Color negativeColour;
    private float hudShakeMagnitude;
    private bool hudCyclingColours;

    public GameObject risingScorePrefab;

    public GameObject friendlyFireTextObject;
    private bool friendlyFireNotificationActive;
    private float friendlyFireTimer;
    public float friendlyFireTimerReset;

    // Start is called before the first frame update

    void Awake()
    {
        // The ammo icons are gathered in Awake so the array exists before any Start can call
        // RefreshAmmo_UI.
        ammoUIArray = GameObject.FindGameObjectsWithTag("ammoUI");
    }

    void Start()
    {
        managerObject = GameObject.FindWithTag("Managers");
        friendlyFireTimer = friendlyFireTimerReset;

        initialColour = topBorderObject.GetComponent<Image>().color;

        // The borders were moved off screen in their own Start; this toggle slides them in.
        topBorderObject.GetComponent<ura_UI_Panel_Position_Toggle>().SlideInOutToggle();
        bottomBorderObject.GetComponent<ura_UI_Panel_Position_Toggle>().SlideInOutToggle();
    }

    // Update is called once per frame
    void Update()
    {

        // update and shake the UI
        if (isHUDshaking == true)
        {
            if (hudShakeTimer > 0)
            {
                // The timer runs from 1 down to 0, so shakeAmount sets the length in seconds; 0.5
                // gives a half second shake. A zero value would divide by zero.
                hudShakeTimer -= Time.deltaTime / hudShakeTimerModifier;
                hudShakeScale = hudShakeAnimationCurve.Evaluate(hudShakeTimer) * hudShakeMagnitude;
                float xNum = Random.Range (-1.0f, 1.0f)* hudShakeScale;
                float yNum = Random.Range (-1.0f, 1.0f)* hudShakeScale;
                Vector3 randomShake = new Vector3 (xNum,yNum,0.0f);
                // The shake is applied around the stored on screen position, not the current one,
                // so the offsets never add up.
                topBorderObject.GetComponent<RectTransform>().localPosition = topBorderObject.GetComponent<ura_UI_Panel_Position_Toggle>().onScreenPosition + randomShake;
                bottomBorderObject.GetComponent<RectTransform>().localPosition = bottomBorderObject.GetComponent<ura_UI_Panel_Position_Toggle>().onScreenPosition + randomShake;

                if (hudCyclingColours == true)
                {
                    float colourRange = Random.Range (-0.1f, 0.1f);
                    topBorderObject.GetComponent<Image>().color = negativeColour + new Color (colourRange,colourRange,colourRange);
                    bottomBorderObject.GetComponent<Image>().color = negativeColour + new Color (colourRange,colourRange,colourRange);
                }
            }

            // Stop all UI shaking
            if (hudShakeTimer <= 0)
            {
                topBorderObject.GetComponent<RectTransform>().localPosition = topBorderObject.GetComponent<ura_UI_Panel_Position_Toggle>().onScreenPosition;
                bottomBorderObject.GetComponent<RectTransform>().localPosition = bottomBorderObject.GetComponent<ura_UI_Panel_Position_Toggle>().onScreenPosition;

                topBorderObject.GetComponent<Image>().color = initialColour;
                bottomBorderObject.GetComponent<Image>().color = initialColour;

                // The timer is put back to 1 so the next shake starts from the top of the curve.
                hudShakeTimer = 1.0f;
                isHUDshaking = false;
            }
        }

        // Friendly fire notification
        if (friendlyFireNotificationActive == true)
        {
            if (friendlyFireTimer > 0)
            {
                friendlyFireTextObject.GetComponent<Text>().enabled = true;
                friendlyFireTimer -= Time.deltaTime;
            }

            if (friendlyFireTimer <= 0)
            {
                friendlyFireTextObject.GetComponent<Text>().enabled = false;
                friendlyFireTimer = friendlyFireTimerReset;
                friendlyFireNotificationActive = false;
            }
        }
    }

    public void RefreshAmmo_UI(int shotsRemaining)
    {
        for (int i = 0;i < ammoUIArray.Length; i++)
        {
            // With 3 shots left, icons with IDs 4 and up fade and icons with IDs 1 to 3 are
            // restored.
            if (shotsRemaining < ammoUIArray[i].GetComponent<ura_Ammo_UI_Behaviour>().ammoUI_ID)
            {
                ammoUIArray[i].GetComponent<ura_Ammo_UI_Behaviour>().FadeAmmoUI();
            }

            if (shotsRemaining >= ammoUIArray[i].GetComponent<ura_Ammo_UI_Behaviour>().ammoUI_ID)
            {
                ammoUIArray[i].GetComponent<ura_Ammo_UI_Behaviour>().RecoverAmmoUI();
            }
        }
    }

    /// <summary>
    /// shakeAmount is the shake length in seconds and shakeMagnitude scales the curve; both take
    /// effect only while the planet still exists.
    /// </summary>
    public void NegativeUIResponse(float shakeAmount, float shakeMagnitude, bool isCyclingColours)
    {
        // so the UI can't shake after the planet is destroyed
        if (!managerObject.GetComponent<ura_Gameplay_Manager>().isPlanetDestroyed)
        {
            hudShakeTimer = 1.0f;
            hudShakeTimerModifier = shakeAmount;
            hudShakeMagnitude = shakeMagnitude;
            hudCyclingColours = isCyclingColours;
            isHUDshaking = true;
        }
    }

    public void TriggerRisingScoreUI(Vector3 missileDeathPosition, int scoreValue)
    {
        // store the position of the missile when it dies
        Vector3 worldSpacePos = missileDeathPosition;

        // move it up so it is above the missile
        worldSpacePos.y += 2;

        // convert world space into viewport space
        Vector3 viewportSpacePos = Camera.main.WorldToViewportPoint(worldSpacePos);

        // Find Canvas
        GameObject findUICanvasObject = GameObject.Find("Canvas");
        RectTransform canvasObjectRectTransform = findUICanvasObject.GetComponent<RectTransform>();

        // what is the scale of the canvas (maybe needed for different screen resolution devices)
        float referenceResolution = canvasObjectRectTransform.sizeDelta.x/canvasObjectRectTransform.sizeDelta.y;

        // adjust for the CanvasScaler of the parent of the object
        // height in world units of the game camera
        float Camera_Height = Camera.main.orthographicSize * 2.0f;

        // find position relative to sceen centre of Canvas (assume canvas is 1:1 with screen)
        // used for instantiating the UI objects so they are in the right place in the UI
        float Canvas_X = viewportSpacePos.x * Camera_Height - Camera_Height * 0.5f;
        float Canvas_Y = viewportSpacePos.y * Camera_Height - Camera_Height * 0.5f;
        Canvas_X = Canvas_X * referenceResolution;
        Vector3 viewCanvasPos = new Vector3 (Canvas_X, Canvas_Y, 0.0f); 

        // instantiate the UI prefab
        GameObject canvasInstance = Instantiate(risingScorePrefab);
        // set the UI prefab as a child of the canvas
        canvasInstance.transform.SetParent(findUICanvasObject.transform, false);
        // set the new object to the appropriate position set above
        canvasInstance.GetComponent<RectTransform>().position = viewCanvasPos;
        // get the child of the object we want to trigger
        GameObject risingScoreObject = canvasInstance.transform.GetChild(0).gameObject;
        // trigger a piece of its behaviour
        risingScoreObject.GetComponent<Text>().text = "+" + scoreValue.ToString("f0");
    }

    public void UpdateWaveNotificationText(int waveCounter)
    {
        waveNotificationObject.GetComponent<Text>().text = "Wave " +  waveCounter;
    }

    public void TriggerFriendlyFireNotification()
    {
        friendlyFireNotificationActive = true;
    }
}
