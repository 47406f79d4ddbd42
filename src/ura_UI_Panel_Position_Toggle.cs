/*
 * Slides a UI panel between its scene position and an offscreen point moveDistance along
 * slideDirectionVector. The panel starts offscreen, and each SlideInOutToggle call flips the
 * target and plays a slide clip. Update moves it toward the target at slideSpeed units per second.
 * In ura_GameScene it pauses while ura_HUD_Manager shakes the HUD.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ura_UI_Panel_Position_Toggle : MonoBehaviour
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

        // find on screen position
        onScreenPosition = gameObject.GetComponent<RectTransform>().localPosition;

        // move the panels off screen
        offScreenPosition = gameObject.GetComponent<RectTransform>().localPosition + (transform.TransformDirection(slideDirectionVector) * moveDistance);
        // For an unrotated panel with direction (0,1,0) and distance 200, offscreen is 200 units
        // above the start.
        gameObject.GetComponent<RectTransform>().localPosition = offScreenPosition;
    }

    // Update is called once per frame
    void Update()
    {
        // The target is recomputed every frame from the flag, so a toggle takes effect on the next
        // frame.
        if (isSlidingIn == true)
        {
            targetPosition = onScreenPosition;
        }

        if (isSlidingIn == false)
        {
            targetPosition = offScreenPosition;
        }

        Scene currentScene = SceneManager.GetActiveScene();

        // In ura_GameScene the slide waits while the HUD shake runs, because the shake sets the
        // position itself each frame.
        if (currentScene.name == "ura_GameScene")
        {
            // This reads ura_HUD_Manager on the Managers object, which must exist in that scene.
            if (managerObject.GetComponent<ura_HUD_Manager>().isHUDshaking == false)
            {
                // MoveTowards never overshoots; with slideSpeed 1000 a 0.016 s frame moves 16
                // units.
                gameObject.GetComponent<RectTransform>().localPosition = Vector3.MoveTowards(gameObject.GetComponent<RectTransform>().localPosition, targetPosition, (Time.deltaTime * slideSpeed));
            }
        }

        if (currentScene.name != "ura_GameScene")
        {
                gameObject.GetComponent<RectTransform>().localPosition = Vector3.MoveTowards(gameObject.GetComponent<RectTransform>().localPosition, targetPosition, (Time.deltaTime * slideSpeed));
        }
    }

    public void SlideInOutToggle()
    {
        // Each call flips the direction, so two calls cancel; the first call after Start slides
        // the panel in.
        isSlidingIn = !isSlidingIn;

        AudioManager audioManager = GameObject.FindWithTag("AudioManager").GetComponent<AudioManager>();

        AudioClip clip = GameObject.FindWithTag("AudioManager").GetComponent<ura_AudioList>().clipResultsUISlide;
        audioManager.PlaySingle(clip, false, 1.0f);
    }
}
