/*
 * Loops a timer from 0 to 1 at cycleSpeed per second and tints the UI Image between colour1 and
 * colour2 by the curve's value at that time. For example, cycleSpeed 0.5 gives a two-second loop.
 */
using UnityEngine;
using UnityEngine.UI;

public class ln_Simple_ColourCycle : MonoBehaviour
{
	public AnimationCurve colourCycleCurve;
	float colourCycleTimer = 0f;
	public Color colour1;
	public Color colour2;
	float colourScale;
	public float cycleSpeed;

	void Update () {
		colourCycleTimer += Time.deltaTime * cycleSpeed;
		if (colourCycleTimer >= 1f) {
			// Resetting to zero instead of subtracting 1 drops the overshoot, so each loop runs
			// slightly long.
			colourCycleTimer = 0f;
		}
		colourScale = colourCycleCurve.Evaluate (colourCycleTimer);
		gameObject.GetComponent<Image> ().color = Color.Lerp (colour1, colour2, colourScale);
	}
}
