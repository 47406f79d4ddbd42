/*
 * Draws a two-point line from this object to lineRen_TargetObject once at Start. The line is
 * coloured by a gradient from this sprite's colour to the target sprite's colour. A LineRenderer
 * and SpriteRenderer must be present here, and a SpriteRenderer on the target.
 */
using UnityEngine;

public class TA_Pattern_Behaviour : MonoBehaviour
{
    public GameObject lineRen_TargetObject;
    public int patternID;

    #region Main Methods
    void Start()
    {
        // With no target, the LineRenderer keeps whatever positions and colours it already had.
        if (lineRen_TargetObject != null)
        {
            // Both ends get the same 0.5 z offset, so the line sits at a different depth from the
            // sprites.
            gameObject.GetComponent<LineRenderer>().SetPosition(0, transform.position + new Vector3(0, 0, 0.5f));
            gameObject.GetComponent<LineRenderer>().SetPosition(1, lineRen_TargetObject.transform.position + new Vector3(0, 0, 0.5f));

            Color defaultColour_1 = gameObject.GetComponent<SpriteRenderer>().color;
            Color defaultColour_2 = lineRen_TargetObject.GetComponent<SpriteRenderer>().color;

            Gradient gradient = new Gradient();
            // Opaque alpha at both ends; only the colour varies.
            gradient.SetKeys(new GradientColorKey[] { new GradientColorKey(defaultColour_1, 0.0f), new GradientColorKey(defaultColour_2, 1.0f) },
                             new GradientAlphaKey[] { new GradientAlphaKey(1.0f, 0.0f), new GradientAlphaKey(1.0f, 1.0f) });

            gameObject.GetComponent<LineRenderer>().colorGradient = gradient;
        }
    }

    void Update()
    {
        
    }
    #endregion
}
