using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scales the font from 48 times size_Current; a size of 1.5 gives 72.
/// </summary>
public class ln_Simple_SizePulse : MonoBehaviour
{
	public float size_Min;
	float size_Current;
	public float size_Max;

	void Start () {
		size_Current = size_Min;
	}

	// Update is called once per frame
	void Update ()
	{
		if (size_Current > size_Min) {
			// Shrinks by one size unit per second, and can dip up to one frame's worth below
			// size_Min.
			size_Current -= Time.deltaTime;
		}
		gameObject.GetComponent<Text>().fontSize = Mathf.RoundToInt(48 * size_Current);
	}

	public void SetToMaxSize () {
		size_Current = size_Max; //starts the shrink/pulse animation
	}
}
