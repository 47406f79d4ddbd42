/*
 * Blends the colour of an Image, SpriteRenderer or Text on this object between colour1 and colour2
 * along an AnimationCurve, and ApplyColourCycle writes the colour each time it steps. Start picks
 * the timer end from isCyclingForward. While isColourCycleActive is set, Update waits out
 * colourCycleDelayTimer and steps the timer. At an end it calls UpdateObject to restart, reverse
 * or finish, then reloads the delay with pauseBetweenLoops_Reset. DestroyObject fires the
 * completion event once, then either destroys the object after delayBeforeDestroy or switches the
 * cycle off.
 */
using System;
using Random = UnityEngine.Random;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.UI;


public class ui_SimpleColourCycle : MonoBehaviour
{
	public ObjectType objectType;
	public bool isColourCycleActive;
	public float colourCycleDelayTimer;

	public bool isCyclingForward;

	public Color colour1;
	public Color colour2;

	public float colourCycleTimeInSeconds;
	/// <summary>
	/// A value of 1 runs the timer from 0 to 1 and -1 runs it back from 1 to 0; bounces flip it.
	/// </summary>
	float cyclingDirection = -1;

	public AnimationCurve colourCycle_Curve;
	float colourCycle_Value;
	private float colourCycle_Timer_Min = 0;
	private float colourCycle_Timer_Max = 1.0f;
	private float colourCycle_Timer;
	private float colourCycle_Timer_Clamped;

	public int numberOfLoops;
	public float pauseBetweenLoops_Reset;
	public ColourCycleActionOnComplete colourCycleActionOnComplete;
	public bool destroyOnCompletion;
	public float delayBeforeDestroy;
	bool isCompletionEventTriggered;

	public UnityEvent eventToTriggerOnCompletion;

	public enum ColourCycleActionOnComplete
	{
		stay,
		reset,
		bounce
	}
	public enum ObjectType
	{
		image,
		sprite,
		font
	}

	// Start is called before the first frame update
	void Start()
	{
		if(isCyclingForward == false)
		{
			colourCycle_Timer = 1;
			cyclingDirection = -1;
		}
		if(isCyclingForward == true)
		{
			colourCycle_Timer = 0;
			cyclingDirection = 1;
		}
		ApplyColourCycle();

	}

	// Update is called once per frame
	void Update()
	{
		if(isColourCycleActive)
		{

			if(colourCycleDelayTimer > 0)
			{
				colourCycleDelayTimer -= Time.deltaTime;
			}
			if(colourCycleDelayTimer <= 0)
			{
				if(numberOfLoops > 0)
				{
					ApplyColourCycle();
					// The raw timer can overshoot, so arrival is tested on the clamped copy.
					if(cyclingDirection == -1 && colourCycle_Timer_Clamped == colourCycle_Timer_Min)
					{
						UpdateObject(1);
						numberOfLoops--;
						// The delay timer is reused as the pause, so the next pass waits
						// pauseBetweenLoops_Reset seconds.
						colourCycleDelayTimer = pauseBetweenLoops_Reset;
					}
					if(cyclingDirection == 1 && colourCycle_Timer_Clamped == colourCycle_Timer_Max)
					{
						UpdateObject(0);
						numberOfLoops--;
						colourCycleDelayTimer = pauseBetweenLoops_Reset;
					}
				}
				else
				{	
					// Runs each frame once loops are spent, so DestroyObject can count
					// delayBeforeDestroy down.
					UpdateObject(0);
				}

			}

		}

	}

	void UpdateObject(float startColourCyclingValue)
	{
		if(colourCycleActionOnComplete == ColourCycleActionOnComplete.stay)
		{
			DestroyObject();
		}
		else if(colourCycleActionOnComplete == ColourCycleActionOnComplete.reset)
		{
			if(numberOfLoops > 0)
			{
				colourCycle_Timer = startColourCyclingValue;
			}
			else
			DestroyObject();
		}
		else if(colourCycleActionOnComplete == ColourCycleActionOnComplete.bounce)
		{
			if(numberOfLoops > 0)
			{
				isCyclingForward = !isCyclingForward;
				cyclingDirection *= -1;
			}
			else
			DestroyObject();
		}
	}
	void ApplyColourCycle()
	{
		// With colourCycleTimeInSeconds of 4 and a 0.02 second frame, the timer moves 0.005 per
		// frame, giving 200 frames per pass.
		colourCycle_Timer += Time.deltaTime * cyclingDirection / colourCycleTimeInSeconds;
		colourCycle_Timer_Clamped = Mathf.Clamp(colourCycle_Timer, colourCycle_Timer_Min, colourCycle_Timer_Max);
		
		colourCycle_Value = colourCycle_Curve.Evaluate(colourCycle_Timer_Clamped);

		if(objectType == ObjectType.image)
		{
			this.gameObject.GetComponent<Image>().color = Color.Lerp(colour1, colour2, colourCycle_Value);
		}
		if(objectType == ObjectType.sprite)
		{
			this.gameObject.GetComponent<SpriteRenderer>().color = Color.Lerp(colour1, colour2, colourCycle_Value);
		}
		if(objectType == ObjectType.font)
		{
			this.gameObject.GetComponent<Text>().color = Color.Lerp(colour1, colour2, colourCycle_Value);
		}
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
		// Without destroyOnCompletion the cycle is switched off instead, so DestroyObject stops
		// being called.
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
		else
		isColourCycleActive = false;
	}
	public void MakeObjectActive()
    {
        isColourCycleActive = true;
    }
}
