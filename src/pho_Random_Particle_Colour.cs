using UnityEngine;

public class pho_Random_Particle_Colour : MonoBehaviour
{
    public Color colour1_High;
    public Color colour1_Low;
    public Color colour2_High;
    public Color colour2_Low;

    // x is the Duration of the life value, y is particle colour
    public AnimationCurve colourChange_Curve;
    private float colourChange_Value;
    public Color colour1_Current;
    public Color colour2_Current;

    // Stream is for the wings so that the flow rate matches the wing charge
    public bool isStream;
    public float streamRate_Max;
    public float streamRate_Min;
    private float streamRate_Current;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // reduce the value to within the 0-1 evaluated by the animation curve
        colourChange_Value = transform.parent.GetComponent<pho_Phoenix_Behaviour>().lifeValue_Current / 100f;

        // evaluate the colour based on the life level of the player
        colour1_Current = Color.Lerp(colour1_Low, colour2_Low, colourChange_Curve.Evaluate(colourChange_Value));
        // Two life-driven endpoints; the random lerp below picks a colour between them each frame.
        colour2_Current = Color.Lerp(colour1_High, colour2_High, colourChange_Curve.Evaluate(colourChange_Value));

        // randomise particle effect
        float randVal = Random.Range(0f, 1f);                                   // choose the random value
        Color pixCurrentColour = Color.Lerp(colour1_Current, colour2_Current, randVal);    // choose the colour
        var customParticleColour = gameObject.GetComponent<ParticleSystem>().main;
        customParticleColour.startColor = pixCurrentColour;

        // change the stream rate of the particle effect
        if (isStream)
        {
            var customParticleStream = gameObject.GetComponent<ParticleSystem>().emission;
            // Uses the raw, unclamped life ratio, so life above 100 pushes the rate past
            // streamRate_Max.
            streamRate_Current = streamRate_Min + (colourChange_Value * (streamRate_Max - streamRate_Min));
            customParticleStream.rateOverTime = streamRate_Current;
        }
    }
}
