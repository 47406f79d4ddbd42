/*
 * Makes a flickering flame: at randomised intervals it flips the sprite vertically and tints it
 * with a random blend of colour1 and colour2.
 */
using UnityEngine;

public class flame : MonoBehaviour {

    public float flameFlipTimer_Reset;
    float flameFlipTimer_Current;

    public Color colour1;
    public Color colour2;
    float colourValue;

	void Start () {
	
	}
	
	void Update () {
        flameFlipTimer_Current -= Time.deltaTime;
        if(flameFlipTimer_Current <= 0)
        {
            gameObject.GetComponent<SpriteRenderer>().flipY = !gameObject.GetComponent<SpriteRenderer>().flipY;

            colourValue = Random.Range(0f, 1f);
            gameObject.GetComponent<SpriteRenderer>().color = Color.Lerp(colour1, colour2, colourValue);

            // The next interval is 80 to 120% of the reset value, so a reset of 0.1 gives 0.08 to
            // 0.12 s.
            flameFlipTimer_Current = flameFlipTimer_Reset * Random.Range(0.8f,1.2f);
        }
	}
}
