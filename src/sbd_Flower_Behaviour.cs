/*
 * A decorative flower that spins continuously and breathes between flowerSize_Min and
 * flowerSize_Max. It scales one way over flower_ScaleDuration seconds, holds for the pause time,
 * then scales back. Awake picks a random starting size and a random matching petal and centre
 * sprite pair. Start can randomise the starting angle and the spin speed.
 */
using UnityEngine;

public class sbd_Flower_Behaviour : MonoBehaviour
{
    //Flower appearance
    [Header("Flower Appearance")]
    public int flowerStartIndex;
    public Sprite[] sprite_Flower_Centre;
    public Sprite[] sprite_Flower_Petals;
    public GameObject flowerCentreObject;

    [Header("Flower Scaling")]
    public bool isStartingBig;
    private float flowerStateChange_Timer_Current = 0.0f;
    public int flowerSize_Min;
    public int flowerSize_Max;
    /// <summary>
    /// Current uniform scale: flowerSize_Min at progress 0 and flowerSize_Max at 1. With min 1 and
    /// max 3, progress 0.25 gives 1.5.
    /// </summary>
    private float flowerScaleValue;
    /// <summary>
    /// +1 while growing and -1 while shrinking; it sets the sign of the per-second progress step.
    /// </summary>
    private int flower_ScaleDirection;
    private float flowerScalePauseTimer_Current = 0.0f;
    /// <summary>
    /// Seconds the flower holds still at each end of its scale before moving again.
    /// </summary>
    public float flowerScalePauseTimer_Reset = 0.0f;
    public float flower_ScaleDuration;

    //Flower rotation
    [Header("Flower Rotatation")]
    public Vector3 rotationAxis;
    public float rotateSpeed;

    //Modifiers
    public bool isRandomStartRotation;
    public bool isSpeedRandomised;
    public float speedRandomisationPercentage;
    public bool isSpinDirectionRandomised;

    // Start is called before the first frame update
    void Awake()
    {
        //Randomise flower
        int flowerScaleIndex = Random.Range(0, 2);
        // The integer overload excludes its maximum, so the index is 0 or 1: an even chance of
        // starting large or small.
        if (flowerScaleIndex == 0)
        {
            isStartingBig = true;
        }
        else if (flowerScaleIndex == 1)
        {
            isStartingBig = false;
        }

        //Reset values
        FlowerReset();
        flowerScalePauseTimer_Current = flowerScalePauseTimer_Reset;

        //Randomise Sprite
        flowerStartIndex = Random.Range(0, sprite_Flower_Centre.Length);

        gameObject.GetComponent<SpriteRenderer>().sprite = sprite_Flower_Petals[flowerStartIndex];
        flowerCentreObject.GetComponent<SpriteRenderer>().sprite = sprite_Flower_Centre[flowerStartIndex];
    }

    // Start is called before the first frame update
    void Start()
    {
        //Randomise start rotation
        if (isRandomStartRotation == true)
        {
            // The integer range gives a whole-number angle from 0 to 359, applied as a rotation
            // about rotationAxis.
            float randomStartAngle = Random.Range(0, 360);
            transform.Rotate(rotationAxis * randomStartAngle);
        }

        //Randomise rotation speed
        if (isSpeedRandomised == true)
        {
            // The speed is offset by up to this percentage either way, so 20 gives between 0.8
            // and 1.2 times the set speed.
            float randomSpeed = Random.Range(-speedRandomisationPercentage, speedRandomisationPercentage);

            rotateSpeed = rotateSpeed * (1 + randomSpeed / 100f);
        }

        //Randomise rotation direction
        if (isSpinDirectionRandomised == true)
        {
            float randomDirection = Random.Range(0, 2);
        }

    }

    // Update is called once per frame
    void Update()
    {
        //Rotate flower
        transform.Rotate(rotationAxis * Time.deltaTime * -rotateSpeed);

        //Pause at max or min
        if (flowerScalePauseTimer_Current > 0)
        {
            // Scaling stops while the pause counts down, but spinning does not.
            flowerScalePauseTimer_Current -= Time.deltaTime;
        }
        else
        {
            //Scale flower
            flowerStateChange_Timer_Current += Time.deltaTime * (flower_ScaleDirection / flower_ScaleDuration);

            flowerScaleValue = flowerSize_Min + (flowerStateChange_Timer_Current * (flowerSize_Max - flowerSize_Min));
            transform.localScale = new Vector3(flowerScaleValue, flowerScaleValue, 1f);

            //Reset and random start scale
            if ((flowerStateChange_Timer_Current > 1) || (flowerStateChange_Timer_Current < 0))
            {
                // Once progress passes either end, the start side flips and FlowerReset snaps to
                // that end and starts a new pause. A growing flower that crosses 1 restarts at 1
                // and shrinks, so it goes back and forth between sizes.
                flowerStateChange_Timer_Current = 0;
                isStartingBig = !isStartingBig;
                FlowerReset();
            }
        }
    }

    /// <summary>
    /// Sets direction, progress and scale to the big end (1, shrinking) or the small end (0,
    /// growing), then refills the pause timer.
    /// </summary>
    private void FlowerReset()
    {
        if (isStartingBig == true)
        {
            flower_ScaleDirection = -1;
            flowerStateChange_Timer_Current = 1;

            flowerScaleValue = flowerSize_Min + (flowerStateChange_Timer_Current * (flowerSize_Max - flowerSize_Min));
            transform.localScale = new Vector3(flowerScaleValue, flowerScaleValue, 1f);
        }
        else
        {
            flower_ScaleDirection = 1;
            flowerStateChange_Timer_Current = 0;

            flowerScaleValue = flowerSize_Min + (flowerStateChange_Timer_Current * (flowerSize_Max - flowerSize_Min));
            transform.localScale = new Vector3(flowerScaleValue, flowerScaleValue, 1f);
        }

        flowerScalePauseTimer_Current = flowerScalePauseTimer_Reset;

    }
}
