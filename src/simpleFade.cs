/*
 * Cross-fades the colour of a SpriteRenderer, Image or Text on this object between startingColour
 * and targetColour, shaped by an AnimationCurve. Start sets the curve position from isFadingIn and
 * computes a first colour. Once isFadeActive is set, for example through StartSimpleFade, Update
 * waits out fadeDelayTimer and advances the position. On reaching an end it hands off to
 * UpdateFadeObject, which restarts, reverses or finishes. Finishing runs DestroyObject, which
 * fires the completion event once and can destroy the object after delayBeforeDestroy.
 */
using System;
using Random = UnityEngine.Random;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.UI;


public class simpleFade : MonoBehaviour
{

	public FadeObjectType fadeObjectType;
	[Range(0f,60f)]
	public float fadeDelayTimer;
	public bool isFadeActive;
	public bool isFadingIn;
	float fadeDirection = -1;

	public Color startingColour;
	public Color targetColour;

	public AnimationCurve fadingCurve;
	private float fadeCurveValue_Min = 0;
	private float fadeCurveValue_Max = 1.0f;
	private float fadeCurveValue_Current;
	private float fadeCurveValue_Current_Clamped;

	public int numberOfLoops;
	private float fadeValue;
	public float fadeTimeInSeconds;
	private Color tmpColor;
	public FadeActionWhenFinished fadeActionWhenFinished;
	public bool destroyOnCompletion;
	public float delayBeforeDestroy;
	bool isCompletionEventTriggered;

	public UnityEvent eventToTriggerOnCompletion;

	public enum FadeObjectType
	{
		sprite,
		image,
		text
	}
	public enum FadeActionWhenFinished
	{
		stay,
		reset,
		bounce
	}

	// Start is called before the first frame update
	void Start()
	{
		if(isFadingIn == false)
		{
			fadeCurveValue_Current = 1;
			fadeDirection = -1;
		}
		if(isFadingIn == true)
		{
			fadeCurveValue_Current = 0;
			fadeDirection = 1;
		}

		tmpColor = startingColour;	

		ApplyFade();
	}

	
	// Update is called once per frame
	void Update()
	{
		if(isFadeActive)
		{

			if(fadeObjectType == FadeObjectType.sprite)
			{
				// The colour written here is the one ApplyFade computed on the previous frame or
				// in Start, so the renderer trails the curve by one frame.
				this.gameObject.GetComponent<SpriteRenderer>().color = tmpColor;
			}
			if(fadeObjectType == FadeObjectType.image)
			{
				this.gameObject.GetComponent<Image>().color = tmpColor;
			}
			if(fadeObjectType == FadeObjectType.text)
			{
				this.gameObject.GetComponent<Text>().color = tmpColor;
			}

			if(fadeDelayTimer > 0)
			{
				fadeDelayTimer -= Time.deltaTime;
			}
			if(fadeDelayTimer <= 0)
			{
			
				if(numberOfLoops > 0)
				{
					// With fadeTimeInSeconds of 2 and a 0.02 second frame, each frame moves the
					// position by 0.01, so one pass takes 100 frames.
					fadeCurveValue_Current += Time.deltaTime * fadeDirection / fadeTimeInSeconds;
					ApplyFade();
					if(fadeDirection == -1)
					{
						// The raw position can pass the end, so the clamped copy is what detects
						// arrival.
						if(fadeCurveValue_Current_Clamped == fadeCurveValue_Min)
						{
							// Passing 1 means that, with the reset action, a downward fade
							// restarts at the top of the curve.
							UpdateFadeObject(1);
							numberOfLoops--;
						}
					}
					else if(fadeDirection == 1)
					{
						if(fadeCurveValue_Current_Clamped == fadeCurveValue_Max)
						{
							UpdateFadeObject(0);
							numberOfLoops--;
						}
					}
				}
				else
				{	
					// With no loops left this runs every frame, which lets DestroyObject count
					// delayBeforeDestroy down over frames.
					UpdateFadeObject(0);
				}

			}

		}
	}

	void UpdateFadeObject(float startFadeValue)
	{
		if(fadeActionWhenFinished == FadeActionWhenFinished.stay)
		{
			DestroyObject();
		}
		else if(fadeActionWhenFinished == FadeActionWhenFinished.reset)
		{
			if(numberOfLoops > 0)
			{
				fadeCurveValue_Current = startFadeValue;
			}
			else
			DestroyObject();
		}
		else if(fadeActionWhenFinished == FadeActionWhenFinished.bounce)
		{
			if(numberOfLoops > 0)
			{
				isFadingIn = !isFadingIn;
				fadeDirection *= -1;
			}
			else
			DestroyObject();
		}
	}
	void ApplyFade()
	{
		fadeCurveValue_Current_Clamped = Mathf.Clamp(fadeCurveValue_Current, fadeCurveValue_Min, fadeCurveValue_Max); 
		fadeValue = fadingCurve.Evaluate(fadeCurveValue_Current_Clamped);

		tmpColor = Color.Lerp(startingColour, targetColour, fadeValue);
	}
	
	void DestroyObject()
	{
			if(isCompletionEventTriggered == false)
			{
				if (eventToTriggerOnCompletion != null)
				{
					eventToTriggerOnCompletion.Invoke();
				}
				isCompletionEventTriggered = true;
			}
		if(destroyOnCompletion == true)
		{
			if(delayBeforeDestroy > 0)
				{
					delayBeforeDestroy -= Time.deltaTime;
				}
				if(delayBeforeDestroy <= 0)
				{
					Destroy(this.gameObject);
				}
		}	

	}

	public void StartSimpleFade()
	{
		isFadeActive = true;
	}
}
