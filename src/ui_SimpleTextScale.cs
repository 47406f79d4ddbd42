/*
 * Animates the font size of this object's Text along an AnimationCurve scaled by
 * scaleSizeMultiplier. Start picks the curve end from isGettingBigger and sets a first size. While
 * isScaleActive is set, Update waits out scaleDelayTimer, and ApplyScale steps the position and
 * writes the size. At an end, UpdateObject restarts, reverses or finishes before the delay is
 * reloaded with pauseBetweenLoops_Reset. DestroyObject fires the completion event once, then
 * destroys the object after delayBeforeDestroy or turns scaling off.
 */
using System;
using Random = UnityEngine.Random;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.UI;


public class ui_SimpleTextScale : MonoBehaviour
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
	/// <summary>
	/// Font sizes are whole numbers, so the curve result is truncated into this field.
	/// </summary>
	private int scaleValue;
	public float scaleTimeInSeconds;
	public float scaleSizeMultiplier;
	public float pauseBetweenLoops_Reset;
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
		ApplyScale();

	}

	// Update is called once per frame
	void Update()
	{
		if(isScaleActive)
		{
			if(scaleDelayTimer > 0)
			{
				scaleDelayTimer -= Time.deltaTime;
			}
			if(scaleDelayTimer <= 0)
			{
				if(numberOfLoops > 0)
				{
					ApplyScale();
					// Arrival is tested on the clamped position because the raw one can step past
					// the end.
					if(scaleDirection == -1 && scaleCurveValue_Current_Clamped == scaleCurveValue_Min)
					{
						// Passing 1 means that, with the reset action, a shrinking pass restarts
						// at the top of the curve.
						UpdateObject(1);
						numberOfLoops--;
						scaleDelayTimer = pauseBetweenLoops_Reset;
					}
					if(scaleDirection == 1 && scaleCurveValue_Current_Clamped == scaleCurveValue_Max)
					{
						UpdateObject(0);
						numberOfLoops--;
						scaleDelayTimer = pauseBetweenLoops_Reset;
					}
				}
				else
				{	
					// Runs every frame after the last loop, letting DestroyObject count
					// delayBeforeDestroy down.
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
		scaleCurveValue_Current += Time.deltaTime * scaleDirection / scaleTimeInSeconds;
		scaleCurveValue_Current_Clamped = Mathf.Clamp(scaleCurveValue_Current, scaleCurveValue_Min, scaleCurveValue_Max); 

		float scaledFontSize = scalingCurve.Evaluate(scaleCurveValue_Current_Clamped) * scaleSizeMultiplier;
		// The cast truncates, so a curve value of 0.77 with a multiplier of 40 gives 30.8, written
		// as size 30.
		scaleValue = (int)scaledFontSize;
		this.gameObject.GetComponent<Text>().fontSize = scaleValue;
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
					Destroy(gameObject);
				}
		}
		else
		isScaleActive = false;
	}
	public void MakeObjectActive()
    {
        isScaleActive = true;
    }
}
