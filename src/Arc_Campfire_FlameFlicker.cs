/*
 * Makes a flame sprite flicker: every flickerTimer_Reset seconds it randomly flips the sprite
 * horizontally and tints it somewhere between two colours.
 */
using UnityEngine;

public class Arc_Campfire_FlameFlicker : MonoBehaviour
{
    [Header("Flame Flicker")]
    public GameObject flame_SpriteObject;
    public Color flame_Colour1;
    public Color flame_Colour2;
    private float flame_ColourValue;

    public float flickerTimer_Reset;
    private float flickerTimer_Current;

    // Start is called before the first frame update
    void Start()
    {
        flickerTimer_Current = flickerTimer_Reset;
    }

    // Update is called once per frame
    void Update()
    {
        flickerTimer_Current -= Time.deltaTime;

        if (flickerTimer_Current <= 0.0f)
        {
            Flame_Flicker();
            flickerTimer_Current = flickerTimer_Reset;
        }
    }

    private void Flame_Flicker()
    {
        // Random.Range with int arguments excludes the upper bound, so this is a 0-or-1 coin toss.
        if (Random.Range(0,2) == 0)
        {
            flame_SpriteObject.GetComponent<SpriteRenderer>().flipX = false;
        }

        else
        {
            flame_SpriteObject.GetComponent<SpriteRenderer>().flipX = true;
        }

        // Set sprite colour
        flame_ColourValue = Random.value;
        // Random.value lies in 0..1, so 0 gives flame_Colour1, 1 gives flame_Colour2 and 0.5 gives
        // an even mix.
        Color flameColour = Color.Lerp(flame_Colour1, flame_Colour2, flame_ColourValue);
        flame_SpriteObject.GetComponent<SpriteRenderer>().color = flameColour;
    }
}
