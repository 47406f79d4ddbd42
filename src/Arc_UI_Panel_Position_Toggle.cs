/*
 * Slides a UI panel on and off screen, starting off screen. SlideInOutToggle flips the direction,
 * and Update picks the target from the flag and moves the panel toward it at slideSpeed units per
 * second. In the scene named Arc_GameScene the panel holds still while the UI manager reports the
 * HUD shaking; in any other scene it always moves.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Arc_UI_Panel_Position_Toggle : MonoBehaviour
{
    private GameObject managerObject;

    public float moveDistance;
    public Vector3 slideDirectionVector;

    public Vector3 onScreenPosition;
    public Vector3 offScreenPosition;

    private float slideTimer;
    private bool isSlidingIn;
    private Vector3 targetPosition;
    public float slideSpeed;

    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindWithTag("Managers");

        onScreenPosition = gameObject.GetComponent<RectTransform>().localPosition;
        // The off-screen spot is the editor position pushed moveDistance along
        // slideDirectionVector, turned by this transform's rotation.
        offScreenPosition = gameObject.GetComponent<RectTransform>().localPosition + transform.TransformDirection(slideDirectionVector) * moveDistance;

        // Panels begin hidden, so the first toggle slides them in.
        gameObject.GetComponent<RectTransform>().localPosition = offScreenPosition;
    }

    // Update is called once per frame
    void Update()
    {
        if (isSlidingIn == true)
        {
            targetPosition = onScreenPosition;
        }

        if (isSlidingIn == false)
        {
            targetPosition = offScreenPosition;
        }

        Scene currentScene = SceneManager.GetActiveScene();
        if (currentScene.name == "Arc_GameScene" && managerObject.GetComponent<Arc_UI_Manager>().isHUDshaking == false)
        {
            gameObject.GetComponent<RectTransform>().localPosition = Vector3.MoveTowards(gameObject.GetComponent<RectTransform>().localPosition, targetPosition, Time.deltaTime * slideSpeed);
        }

        if (currentScene.name != "Arc_GameScene")
        {
            gameObject.GetComponent<RectTransform>().localPosition = Vector3.MoveTowards(gameObject.GetComponent<RectTransform>().localPosition, targetPosition, Time.deltaTime * slideSpeed);
        }
    }

    public void SlideInOutToggle()
    {
        isSlidingIn = !isSlidingIn;
       
    }
}
