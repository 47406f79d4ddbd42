using UnityEngine;
using UnityEngine.UI;

public class ln_Multiplier_ScoreText_Behaviour : MonoBehaviour
{
	public GameObject multiplierSprite;
	public float colourScale;
	public Color text_BrightFlash;
	public Color text_DullColour;
	public Color text_Invisible;
	Color text_TargetColour;

	void Start ()
	{
		Multiplier_ScoreText_Disable ();
	}

	void Update()
	{
		// Each frame, the text follows the multiplier sprite by mapping its viewport position into
		// canvas units, with the origin at the centre.
		Vector3 multiplierSpritePosition = multiplierSprite.transform.position;
		//convert to position relative to the camera
		Vector3 viewPortPosition = Camera.main.WorldToViewportPoint (multiplierSpritePosition);
		// Needs a GameObject named exactly "Canvas".
		RectTransform CanvasRect = GameObject.Find ("Canvas").GetComponent<RectTransform>();
		//aspect ratio of the canvas
		float Scale = CanvasRect.sizeDelta.x / CanvasRect.sizeDelta.y;
		//multiplies the (0,1) viewport point by the camera width/height
		float Width = Camera.main.orthographicSize * 2f;
		//X and Y are the viewport point multiplied through the canvas - re-centering on 0,0 too
		float X = (viewPortPosition.x * Width - Width * 0.5f) * Scale;
		float Y = viewPortPosition.y * Width - Width * 0.5f;
		Vector3 canvasMoveVal = new Vector3 (X, Y, 0f);
		gameObject.GetComponent<RectTransform>().position = canvasMoveVal;

		//colour tweening
		gameObject.GetComponent<Text>().color = Color.Lerp (gameObject.GetComponent<Text>().color, text_TargetColour, Time.deltaTime * 2);
	}

	public void Multiplier_ScoreText_FlashBright () {
		gameObject.GetComponent<Text>().color = text_BrightFlash;
		text_TargetColour = text_DullColour;
	}

	public void Multiplier_ScoreText_Disable () {
		gameObject.GetComponent<Text>().color = text_Invisible;
		text_TargetColour = text_Invisible;
	}
}
