/*
 * Counts a normalized fuse from 0 to 1 over totem_LifeTimer_Reset seconds. An animation curve of
 * that fuse sets how fast a second timer cycles the sprite from colour1 to colour2.
 * Trigger_Explosion spawns the damaging explosion and a flash and passes on the damage, then
 * Reset_Totem parks the object for reuse.
 */
using UnityEngine;

/// <summary>
/// A pooled timed bomb that flashes faster as its lifetime runs out, then explodes; it also
/// explodes on trigger contact with "Enemy".
/// </summary>
public class Arc_Totem_Behaviour : MonoBehaviour
{
    [Header("Flashing")]
    public bool isTotemActive;
    private Vector3 initialPosition;

    private float totem_LifeTimer_Current;
    public float totem_LifeTimer_Reset;

    private float totemFlash_Timer;
    public AnimationCurve totemFlash_TimerSpeed_Curve;
    private float totemFlash_TimerSpeed_Timer;
    private float totemFlash_TimerSpeed_Value;

    public Color colour1;
    public Color colour2;
    private Color lerpedColour;


    [Header("Explosion")]
    GameObject explosionObject;
    public GameObject explosionPrefab;

    public int totem_Attack_Damage;

    GameObject flashObject;
    public GameObject flashPrefab;


    void Start()
    {
        initialPosition = transform.position;
        totem_LifeTimer_Current = totem_LifeTimer_Reset;
    }

    void Update()
    {
        if(isTotemActive == true)
        {
            // Dividing by the reset value normalizes the fuse; with a 3 s life each second adds a
            // third, so it reaches 1 after 3 s.
            totemFlash_TimerSpeed_Timer += (Time.deltaTime / totem_LifeTimer_Reset);
            totemFlash_TimerSpeed_Value = totemFlash_TimerSpeed_Curve.Evaluate(totemFlash_TimerSpeed_Timer);
            // The curve value is a rate in cycles per second, so a value of 4 runs one colour
            // sweep in a quarter second.
            totemFlash_Timer += (Time.deltaTime) * (totemFlash_TimerSpeed_Value);

            if(totemFlash_Timer >= 1)
            {
                // Wrapping to 0 snaps the colour back to colour1, so each cycle is a one-way
                // sweep, not a ping-pong.
                totemFlash_Timer = 0;
            }

            lerpedColour = Color.Lerp(colour1, colour2, totemFlash_Timer);

            this.gameObject.GetComponent<SpriteRenderer>().color = lerpedColour;

            if(totemFlash_TimerSpeed_Timer >= 1)
            {
                Trigger_Explosion();
            }
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Enemy")
        {
            Trigger_Explosion();
        }
    }

    public void Activate_Totem(Vector3 spawnPosition)
    {
        transform.position = spawnPosition;
        isTotemActive = true;
    }

    public void Trigger_Explosion()
    {
        explosionObject = Instantiate(explosionPrefab, transform.position, Quaternion.identity);
        // The explosion prefab must carry Arc_Totem_Explosion_Behaviour to receive the damage.
        explosionObject.GetComponent<Arc_Totem_Explosion_Behaviour>().explosion_Attack_Damage = totem_Attack_Damage;
        flashObject = Instantiate(flashPrefab, transform.position + new Vector3(0, 0, 0.1f), Quaternion.identity);

        Reset_Totem();
    }

    public void Reset_Totem()
    {
        transform.position = initialPosition;

        // Both timers go back to 0 so the next placement starts with a full fuse and slow
        // flashing.
        totemFlash_TimerSpeed_Timer = 0;
        totemFlash_Timer = 0;

        isTotemActive = false;
    }
}
