/*
 * ApplyFade tints the Image on fadeObject with a blend from startingColour to targetColour.
 * Color.Lerp clamps fadeValue to 0 to 1, so 0.5 gives the midpoint.
 */
using UnityEngine;
using UnityEngine.UI;

public class pho_ScreenFade : MonoBehaviour {

    public GameObject fadeObject;

    Color tmpColour;
    public Color startingColour;
    public Color targetColour;

	void Start () {
	
	}
	
	void Update () {
	
	}

    public void ApplyFade(float fadeValue)
    {
        tmpColour = Color.Lerp(startingColour, targetColour, fadeValue);

        fadeObject.GetComponent<Image>().color = tmpColour;
    }
}
