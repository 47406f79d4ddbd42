/*
 * Scales this object uniformly in x and y along an AnimationCurve times scaleSizeMultiplier,
 * keeping z at 1. Start picks the curve end from isGettingBigger and computes a first value. While
 * isScaleActive is set, Update applies the stored value, waits out scaleDelayTimer and has
 * ApplyScale step the curve position. At each end UpdateObject restarts, reverses or finishes.
 * DestroyObject fires the completion event once and can destroy the object after
 * delayBeforeDestroy.
 */
using System;
using Random = UnityEngine.Random;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.UI;


public class simpleScale : MonoBehaviour
{

	public float scaleDelayTimer;
	public bool isScaleActive;
	public bool isGettingBigger;
	float scaleDirection = -1;

	public AnimationCurve scalingCurve;
	private float scaleCurveValue_Min = 0;
	private float scaleCurveValue_Max = 1.0f;
	private float scaleCurveValue_Current;
	private float scaleCurveValue_Current_Clamped;

	public int numberOfLoops;
	private float scaleValue;
	public float scaleTimeInSeconds;
	public float scaleSizeMultiplier;
	public ScaleActionOnComplete scaleActionOnComplete;
	public bool destroyOnCompletion;
	public float delayBeforeDestroy;
	bool isCompletionEventTriggered;

	public UnityEvent eventToTriggerOnCompletion;

	public enum ScaleActionOnComplete
	{
		stay,
		reset,
		bounce
	}

	// Start is called before the first frame update
	void Start()
	{
		if(isGettingBigger == false)
		{
			scaleCurveValue_Current = 1;
			scaleDirection = -1;
		}
		if(isGettingBigger == true)
		{
			scaleCurveValue_Current = 0;
			scaleDirection = 1;
		}
		// ApplyScale steps as well, so the first value lies one frame's step in from the chosen
		// end.
		ApplyScale();

	}

	// Update is called once per frame
	void Update()
	{
		if(isScaleActive)
		{
			// This applies the value from the previous ApplyScale, so the size trails the curve by
			// a frame.
			transform.localScale = new Vector3(scaleValue, scaleValue,1);

			if(scaleDelayTimer > 0)
			{
				scaleDelayTimer -= Time.deltaTime;
			}
			if(scaleDelayTimer <= 0)
			{
				if(numberOfLoops > 0)
				{
					ApplyScale();
					if(scaleDirection == -1 && scaleCurveValue_Current_Clamped == scaleCurveValue_Min)
					{
						UpdateObject(1);
						numberOfLoops--;
					}
					if(scaleDirection == 1 && scaleCurveValue_Current_Clamped == scaleCurveValue_Max)
					{
						UpdateObject(0);
						numberOfLoops--;
					}
				}
				else
				{	
					// Runs every frame after the last loop, so DestroyObject counts
					// delayBeforeDestroy down across frames.
					UpdateObject(0);
				}

			}

		}

	}

	void UpdateObject(float startScaleValue)
	{
		if(scaleActionOnComplete == ScaleActionOnComplete.stay)
		{
			DestroyObject();
		}
		else if(scaleActionOnComplete == ScaleActionOnComplete.reset)
		{
			if(numberOfLoops > 0)
			{
				scaleCurveValue_Current = startScaleValue;
			}
			else
			DestroyObject();
		}
		else if(scaleActionOnComplete == ScaleActionOnComplete.bounce)
		{
			if(numberOfLoops > 0)
			{
				isGettingBigger = !isGettingBigger;
				scaleDirection *= -1;
			}
			else
			DestroyObject();
		}
	}
	void ApplyScale()
	{
		// With scaleTimeInSeconds of 0.5 and a 0.01 second frame, the position moves 0.02 per
		// frame, giving 50 frames per pass.
		scaleCurveValue_Current += Time.deltaTime * scaleDirection / scaleTimeInSeconds;
		scaleCurveValue_Current_Clamped = Mathf.Clamp(scaleCurveValue_Current, scaleCurveValue_Min, scaleCurveValue_Max); 
		scaleValue = scalingCurve.Evaluate(scaleCurveValue_Current_Clamped);
		scaleValue *= scaleSizeMultiplier;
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
	public void MakeObjectActive()
	{
		isScaleActive = true;
	}
}
