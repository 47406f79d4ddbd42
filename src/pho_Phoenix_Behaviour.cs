/*
 * Controls the phoenix player. Vertical input moves it, and its life drains at 25 per second from
 * a start of twice lifeValue_Reset. At zero, its collider and particle emitters are turned off and
 * the gameplay manager marks the player dead. Every frame, the fraction of life lost is mapped
 * through three curves to music volume, screen fade and camera jitter. ResetPhoenixHealth refills
 * life to lifeValue_Reset.
 */
using UnityEngine;

public class pho_Phoenix_Behaviour : MonoBehaviour
{
    private GameObject gameplayManagerObject;
    private GameObject audioManagerObject;
    public GameObject fadeObject;
    public GameObject[] particleEmitterObjects;

    private float phoenix_MoveDirection;
    public float phoenix_MoveSpeed;

    public float lifeValue_Reset;
    public float lifeValue_Current;
    public AnimationCurve roar_AnimCurve;
    private float roar_Value;
    public AnimationCurve fade_AnimCurve;
    private float fade_Value;
    public AnimationCurve shake_AnimCurve;
    private float shake_Value;

    void Start()
    {
        gameplayManagerObject = GameObject.FindWithTag("Managers");
        audioManagerObject = GameObject.FindWithTag("AudioManager");
        // Starting at double means the curve input begins below zero: with a reset of 100, life
        // 200 gives 1 - 2 = -1, which reaches 0 after 4 seconds of draining.
        lifeValue_Current = lifeValue_Reset * 2f;
    }

    // Update is called once per frame
    void Update()
    {
        phoenix_MoveDirection = Input.GetAxis("Vertical");
        transform.Translate(new Vector3(0, phoenix_MoveDirection, 0) * Time.deltaTime * phoenix_MoveSpeed);

        if (lifeValue_Current > 0f)
        {
            // The last frame's step can take life slightly below zero, which pushes the curve
            // input slightly above 1.
            lifeValue_Current -= (Time.deltaTime * 25f);
        }
        else
        {
            // This branch runs again on every frame after life runs out.
            gameObject.GetComponent<CircleCollider2D>().enabled = false;
            for (int i = 0; i < particleEmitterObjects.Length; i++)
            {
                particleEmitterObjects[i].GetComponent<ParticleSystem>().Stop();
            }
            gameplayManagerObject.GetComponent<pho_Gameplay_Manager>().isPlayerAlive = false;
        }

        // This is 0 at lifeValue_Reset and 1 when life is empty; with a reset of 100, life 40
        // gives 0.6.
        float colourShiftInverter = 1 - (lifeValue_Current / lifeValue_Reset);

        roar_Value = roar_AnimCurve.Evaluate(colourShiftInverter);
        audioManagerObject.GetComponent<AudioManager>().musicSource.volume = roar_Value;

        fade_Value = fade_AnimCurve.Evaluate(colourShiftInverter);
        gameplayManagerObject.GetComponent<pho_ScreenFade>().ApplyFade(fade_Value);

        shake_Value = shake_AnimCurve.Evaluate(colourShiftInverter);
        Camera.main.GetComponent<camera_Jitter>().jitterScale_Position = shake_Value;
    }

    public void ResetPhoenixHealth()
    {
        lifeValue_Current = lifeValue_Reset;
    }
}
