/*
 * Blinks the Text component on this object by toggling its enabled flag every flashTimerReset
 * seconds while isFlashingTextActive is set, which ToggleActiveText flips.
 */
using System;
using Random = UnityEngine.Random;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.UI;

using System.Linq.Expressions;

public class simpleFlashingText : MonoBehaviour
{

	public bool isFlashingTextActive;
	bool textEnabled;
	float flashTimer;
	public float flashTimerReset;



	// Start is called before the first frame update
	void Start()
	{
		flashTimer = flashTimerReset;
	}

	// Update is called once per frame
	void Update()
	{
		if(isFlashingTextActive)
		{

			flashTimer -= Time.deltaTime;
			if(flashTimer <= 0)
			{
				// textEnabled starts false, so the first flip enables the text and the second
				// hides it.
				textEnabled = !textEnabled;
				this.gameObject.GetComponent<Text>().enabled = textEnabled;
				flashTimer = flashTimerReset;
			}

		}
	}

	public void ToggleActiveText()
	{
		isFlashingTextActive =!isFlashingTextActive;
	}

}
