/*
 * Drives the visual feedback for the score multiplier across three bands of
 * numberOfMultiplierPhases values each. Increment_Multiplier raises the gameplay manager's
 * multiplierScore, then acts on the band the new value falls in. The first band speeds the
 * spinning sprite, the second raises the particle emission rate, and the third brightens the light
 * rays. Reset_Multiplier puts the multiplier back to 1 and every effect to its minimum. Start
 * derives the per-step increments, so it must run before the first increment.
 */
using UnityEngine;

public class ln_Multiplier_Effects_Manager : MonoBehaviour
{
	GameObject gameplayManagerObject;
	GameObject managerObject;
	public GameObject multiplier_Sprite_Object;
	public GameObject multiplier_Particles_Object;
	public GameObject multiplier_LightRays_Object;
	public GameObject multiplier_Score_Object;
	public int numberOfMultiplierPhases;
    [Header ("Sprite")]
	public float sprite_SpinSpeed_Min;
	float sprite_SpinSpeed_Current;
	public float sprite_SpinSpeed_Max;
	float sprite_SpinSpeed_Increment;
    [Header ("Particles")]
	public float particles_PulseRate_Min;
	float particles_PulseRate_Current;
	public float particles_PulseRate_Max;
	float particles_PulseRate_Increment;
    [Header ("LightRays")]
	public float lightrays_Alpha_Min;
	float lightrays_Alpha_Current;
	public float lightrays_Alpha_Max;
	float lightrays_Alpha_Increment;

	void Start ()
	{
		gameplayManagerObject = GameObject.FindWithTag ("GameplayManager");
		managerObject = GameObject.FindWithTag ("Managers");
		// Each range is split evenly across the phases. For example, spin 0 to 300 over 10 phases
		// gives 30 per step. A phase count of 0 makes these float divisions infinite or NaN.
		sprite_SpinSpeed_Increment = (sprite_SpinSpeed_Max - sprite_SpinSpeed_Min) / numberOfMultiplierPhases;
		particles_PulseRate_Increment = (particles_PulseRate_Max - particles_PulseRate_Min) / numberOfMultiplierPhases;
		lightrays_Alpha_Increment = (lightrays_Alpha_Max - lightrays_Alpha_Min) / numberOfMultiplierPhases;
		sprite_SpinSpeed_Current = sprite_SpinSpeed_Min;
		particles_PulseRate_Current = particles_PulseRate_Min;
		lightrays_Alpha_Current = lightrays_Alpha_Min;
	}

	public void Increment_Multiplier()
	{
		gameplayManagerObject.GetComponent<ln_Gameplay_Manager> ().multiplierScore += 1;   //multiplier counter
		// Achievement 11 fires only when an increment lands exactly on 30.
		if (gameplayManagerObject.GetComponent<ln_Gameplay_Manager> ().multiplierScore == 30) {
			managerObject.GetComponent<achievement_Manager> ().Update_Achievements (11); //achievement unlocked via SteamWorks
		}
		multiplier_Score_Object.GetComponent<ln_Multiplier_ScoreText_Behaviour>().Multiplier_ScoreText_FlashBright();
		multiplier_Score_Object.GetComponent<ln_Simple_SizePulse>().SetToMaxSize();     //score pulse
		int multiplierScore_Local = gameplayManagerObject.GetComponent<ln_Gameplay_Manager> ().multiplierScore; //readability
		// With 10 phases, values 1 to 10 drive the sprite, 11 to 20 the particles and 21 to 30 the
		// light rays; from 31 up, none of the three effects changes.
		if (multiplierScore_Local >= 1 && multiplierScore_Local < 1 + numberOfMultiplierPhases) {
			//increment sprite spin speed
			if (sprite_SpinSpeed_Current < sprite_SpinSpeed_Max) {
				sprite_SpinSpeed_Current += sprite_SpinSpeed_Increment;
				multiplier_Sprite_Object.GetComponent<ln_Multiplier_Sprite_Behaviour>().spriteRotateSpeed = sprite_SpinSpeed_Current;
			}
			// Called on every increment in this band, even once the spin speed has stopped rising.
			multiplier_Sprite_Object.GetComponent<ln_Multiplier_Sprite_Behaviour> ().MakeVisible ();    //make multiplier sprite visible
		}
		if (multiplierScore_Local >= 1 + numberOfMultiplierPhases && multiplierScore_Local < (1 + numberOfMultiplierPhases * 2)) {
			//increment particle emit rate
			particles_PulseRate_Current += particles_PulseRate_Increment;
			// The emission module is a struct, but setting rateOverTime on this copy still updates
			// the particle system.
			var psEmission = multiplier_Particles_Object.GetComponent<ParticleSystem>().emission;
			psEmission.rateOverTime = particles_PulseRate_Current;
		}
		if (multiplierScore_Local >= (1 + numberOfMultiplierPhases * 2) && multiplierScore_Local < (1 + numberOfMultiplierPhases * 3)) {
			//increment lightrays alpha
			if (lightrays_Alpha_Current < lightrays_Alpha_Max) {
				lightrays_Alpha_Current += lightrays_Alpha_Increment;
				multiplier_LightRays_Object.GetComponent<ln_Multiplier_LightRays_Behaviour> ().alphaScale = lightrays_Alpha_Current;
			}
			multiplier_LightRays_Object.GetComponent<ln_Multiplier_LightRays_Behaviour> ().MakeVisible ();    //make lightrays visible
		}
	}

	public void Reset_Multiplier()
	{
		// Both the gameplay manager's text and the banding above read this value, so 1 restarts
		// the multiplier from the bottom of the first band.
		gameplayManagerObject.GetComponent<ln_Gameplay_Manager> ().multiplierScore = 1;
		multiplier_Score_Object.GetComponent<ln_Multiplier_ScoreText_Behaviour>().Multiplier_ScoreText_Disable();
		//reset multiplier sprite
		sprite_SpinSpeed_Current = sprite_SpinSpeed_Min;
		multiplier_Sprite_Object.GetComponent<ln_Multiplier_Sprite_Behaviour>().spriteRotateSpeed = sprite_SpinSpeed_Current;
		multiplier_Sprite_Object.GetComponent<ln_Multiplier_Sprite_Behaviour>().MakeInvisible();
		//reset particles
		particles_PulseRate_Current = particles_PulseRate_Min;
		var psEmission = multiplier_Particles_Object.GetComponent<ParticleSystem>().emission;
		psEmission.rateOverTime = particles_PulseRate_Current;
		//reset lightrays
		lightrays_Alpha_Current = lightrays_Alpha_Min;
		multiplier_LightRays_Object.GetComponent<ln_Multiplier_LightRays_Behaviour>().alphaScale = lightrays_Alpha_Current;
		multiplier_LightRays_Object.GetComponent<ln_Multiplier_LightRays_Behaviour>().MakeInvisible();
	}
}
