/*
 * A pooled XP orb that spins and drifts toward random points around its spawn position while
 * fading along fade_Curve once activated. Touching the player awards XP and spawns a collection
 * effect. Either pickup or a full fade parks the orb back at its start position, and Activate_XP
 * sets the spawn point the wandering is centred on.
 */
using UnityEngine;

public class Arc_XP_Behaviour : MonoBehaviour
{
    GameObject managerObject;
    public bool isFloatAboutActive;

    Vector3 initialPosition;
    Vector3 spawnPosition;
    Vector3 targetPosition;
    public float newPositionTimerReset;
    float newPositionTimer;
    public float floatAbout_Speed;      //higher = faster
    public float floatAbout_Range;      //higher = larger range 
    public float floatAbout_RotateSpeed;

    GameObject xpCollectionObject;
    public GameObject xpCollectionPrefab;

    float fade_Timer = 1;
    public AnimationCurve fade_Curve;
    float fade_Value;
    public float fade_Lifetime;


    void Start()
    {
        managerObject = GameObject.FindWithTag("Managers");

        // Random.Range with ints excludes the maximum, so the start angle is a whole degree from 0
        // to 359.
        transform.rotation = Quaternion.Euler(0, 0, Random.Range(0, 360));

        initialPosition = transform.position;
        targetPosition = initialPosition;
        newPositionTimer = newPositionTimerReset;
    }

    void Update()
    {
        if (isFloatAboutActive == true)
        {
            transform.Rotate(new Vector3(0, 0, 1) * Time.deltaTime * floatAbout_RotateSpeed, Space.Self);

            // Lerping by deltaTime times floatAbout_Speed covers a fraction of the remaining gap
            // each frame, so the orb eases in rather than moving at constant speed.
            transform.position = Vector3.Lerp(transform.position, targetPosition, Time.deltaTime * floatAbout_Speed);

            newPositionTimer -= Time.deltaTime;

            if (newPositionTimer <= 0)
            {
                // The new target lies within ±floatAbout_Range of the spawn point on x and y; for
                // example, a range of 0.5 keeps it inside a 1×1 square.
                targetPosition = spawnPosition + new Vector3(Random.Range(-floatAbout_Range, floatAbout_Range), Random.Range(-floatAbout_Range, floatAbout_Range), 0);
                newPositionTimer = newPositionTimerReset;
            }




            //fading of xp orb
            if (fade_Timer > 0)
            {
                // The fade timer runs from 1 toward 0 over fade_Lifetime seconds and may dip just
                // below 0 on its last step.
                fade_Timer -= (Time.deltaTime / fade_Lifetime);
            }

            fade_Value = fade_Curve.Evaluate(fade_Timer);

            Color xpColour = this.gameObject.GetComponent<SpriteRenderer>().color;
            xpColour.a = fade_Value;
            this.gameObject.GetComponent<SpriteRenderer>().color = xpColour;

            // The orb only parks itself when the curve reaches 0; a curve that never does leaves
            // it until picked up.
            if(fade_Value <= 0)
            {
                Reset_XP();
            }
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            // The amount comes from the manager's player_XP_Collect_Value, so every orb gives the
            // same XP.
            managerObject.GetComponent<Arc_Gameplay_Manager>().UpdatePlayer_XP(managerObject.GetComponent<Arc_Gameplay_Manager>().player_XP_Collect_Value);
            xpCollectionObject = Instantiate(xpCollectionPrefab, transform.position, Quaternion.identity);

            Reset_XP();
        }
    }

    public void Reset_XP()
    {
        transform.position = initialPosition;

        // Only the fade is restored; Activate_XP sets the position, spawn point and target on the
        // next use.
        fade_Timer = 1;

        isFloatAboutActive = false;
    }

    public void Activate_XP(Vector3 xp_Position, Quaternion xp_Rotation)
    {
        transform.position = xp_Position;
        spawnPosition = xp_Position;
        targetPosition = xp_Position;

        transform.rotation = xp_Rotation;

        isFloatAboutActive = true;
    }
}
