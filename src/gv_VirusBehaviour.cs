using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Pulsing, twitching virus. Its level indexes virusElements, so the array must hold at least one
/// entry, and its last entry is the fully evolved stage.
/// </summary>
public class gv_VirusBehaviour : MonoBehaviour
{
    //virus ID 
    public int virusID;

    //audio manager object
    private GameObject audioManagerObject;

    //game manager object
    private GameObject gameplayManagerObject;

    //virus manager object
    private GameObject virusManagerObject;

    //virus Database = the database that holds this virus's data
    [Header("Virus Database")]
    public gv_VirusAttributes[] virusElements;

    //virus attributes
    [Header("Virus Variables")]
    //pulse the virus animation curve
    public AnimationCurve virusPulse;
    //x pulse stuff
    private float virusScaleX;
    /// <summary>
    /// Each axis keeps its own timer in 0..1, so X and Y pulse out of step and the sprite wobbles
    /// instead of scaling evenly.
    /// </summary>
    private float virusTimerX;
    /// <summary>
    /// These public speeds are overwritten in Start with a random value in 0.25..1, so values set
    /// in the inspector have no effect.
    /// </summary>
    public float virusPulseSpeedX;
    //y pulse stuff
    private float virusScaleY;
    private float virusTimerY;
    public float virusPulseSpeedY;
    //pulse scale rate
    public float pulseScale;
    //virus level
    private int virusLevel;
    //virus speed
    private float virusSpeedModifier;

    //virus shockwave objects
    private GameObject virusShockwaveObject;
    /// <summary>
    /// Shockwave spawned when a fully evolved virus mutates again, which ends the game.
    /// </summary>
    public GameObject virusShockwavePrefab;
    //virus explosion objects
    private GameObject virusExplosionObject;
    public GameObject virusExplosionPrefab;
    //virus pop and destroy object
    private GameObject virusPopEffectObject;
    public GameObject virusPopEffectPrefab;
    //virus splat effect object
    private GameObject virusSplatEffectObject;
    public GameObject virusSplatEffectPrefab;

    //virus twitches
    [Header("virus twitches")]
    public float virusTwitchTimer_Reset;
    /// <summary>
    /// Starts at 4 seconds in Start, so the first twitch always comes after four seconds.
    /// </summary>
    private float virusTwitchTimer_Current;
    /// <summary>
    /// Base twitch strength. The force applied each time is random between this value and three
    /// times it.
    /// </summary>
    public float forceMagnitude;

    // Use this for initialization
    void Start()
    {
        //initialise the virus level
        virusLevel = 0;
        //initialise the virus pulse timers
        virusTimerX = Random.Range(0f, 1f);
        // Random start phases keep a group of viruses from pulsing in sync.
        virusTimerY = Random.Range(0f, 1f);

        //set the virus pulse speed
        virusPulseSpeedX = Random.Range(0.25f, 1f);
        virusPulseSpeedY = Random.Range(0.25f, 1f);

        //find the speed modifier for this virus
        virusSpeedModifier = virusElements[virusLevel].virusActivityMultiplier;

        //initialise the virus twitch timer
        virusTwitchTimer_Current = 4f;

        //update virus attributes
        UpdateVirusAttrbutes();

        //find the audio manager object
        audioManagerObject = GameObject.FindWithTag("AudioManager");
        //find the gameplay manager object
        gameplayManagerObject = GameObject.FindWithTag("Managers");
        //find the virus manager object
        virusManagerObject = GameObject.FindWithTag("Managers");

        //set the sprite to the database sprite
        gameObject.GetComponent<SpriteRenderer>().sprite = virusElements[0].virusSprite;

        //set the sprite to the database colour
        gameObject.GetComponent<SpriteRenderer>().color = virusElements[0].virusColour;
    }

    // Update is called once per frame
    void Update()
    {
        //advance the virus pulse timer
        virusTimerX += Time.deltaTime * virusPulseSpeedX * virusSpeedModifier;
        //if the virus pulse timer has elapsed restart the timer
        if (virusTimerX > 1f)
        {
            //reset the virus pulse animation time
            virusTimerX = 0f;
        }

        //advance the virus pulse timer
        virusTimerY += Time.deltaTime * virusPulseSpeedY * virusSpeedModifier;
        //if the virus pulse timer has elapsed restart the timer
        if (virusTimerY > 1f)
        {
            //reset the virus pulse animation time
            virusTimerY = 0f;
        }

        //set the scale value from the animation curve
        virusScaleX = virusPulse.Evaluate(virusTimerX);
        // Scale comes straight from the curve, so the curve's values are the actual local scale,
        // not multipliers of it.
        virusScaleY = virusPulse.Evaluate(virusTimerY);


        //set the scale based on the animation curve
        transform.localScale = new Vector3(virusScaleX, virusScaleY, 1f);


        //if in the viral scene
        if (SceneManager.GetActiveScene().name == "gv_GameScene_Viral")
        {
            //count down the current virus twitch timer
            virusTwitchTimer_Current -= Time.deltaTime;

            //if the virus twitch timer has run out apply a force to the virus
            if (virusTwitchTimer_Current <= 0.0f || Input.GetKeyDown("u"))
            {

                //get a random direction to go
                Vector3 twitchDirection = new Vector3(Random.Range(-1f, 1f), Random.Range(0f, 1f), 0f);
                // The direction has y in 0..1, so twitches never push downward. It is also not
                // normalised, so its length changes the force too.
                float twitchForce = Random.Range(forceMagnitude, forceMagnitude * 3f);

                //apply the twitch force
                gameObject.GetComponent<Rigidbody2D>().AddForce(twitchDirection * twitchForce * Time.deltaTime);

                //then reset the timer
                virusTwitchTimer_Current = Random.Range(virusTwitchTimer_Reset, virusTwitchTimer_Reset * 4);
            }

        }

    }

    /// <summary>
    /// In the viral scene, DestroyAndRespawnVirus already resets the mutation, so the reset call
    /// below then finds level 0 and does nothing. In other scenes only the reset runs.
    /// </summary>
    private void OnMouseDown()
    {

        if (SceneManager.GetActiveScene().name == "gv_GameScene_Viral")
        {
            // Only mutated viruses (level above 0) are moved back to the spawn point and counted
            // as popped.
            DestroyAndRespawnVirus();
        }

        // Clicking a level-0 virus scores nothing, because the reset only acts above level 0.
        ResetVirusMutation(transform.position);
    }

    /// <summary>
    /// Touching any collider tagged "explosion" destroys this virus, so one explosion can chain
    /// into others.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        //if I hover over an explosion
        if (collision.gameObject.tag == "explosion")
        {
            //explode this virus
            ExplodeVirus();
        }

    }

    //explode and destroy this virus
    public void ExplodeVirus()
    {
        //instantiate a virus explosion effect at the position of this virus
        virusExplosionObject = Instantiate(virusExplosionPrefab, transform.position + new Vector3(0, 0, -2), Quaternion.identity);



        //audiomanager object 
        AudioClip virusExplosionClip = audioManagerObject.GetComponent<gv_AudioList>().clipVirusExplosion;
        // The audio manager must carry both gv_AudioList and AudioManager components.
        audioManagerObject.GetComponent<AudioManager>().PlaySingle(virusExplosionClip, false, 1f);


        //destroy the virus
        Destroy(gameObject);
    }

    //trigger mutation stage
    public void TriggerMutation()
    {


        //if the virus is not on the highest identifier level
        if (virusLevel < virusElements.Length - 1)
        {
            //increase the virus level
            virusLevel++;

            //change the speed modifier
            virusSpeedModifier = virusElements[virusLevel].virusActivityMultiplier;

            // Sprite and colour follow the new level straight away.
            UpdateVirusAttrbutes();

            //audiomanager object 
            AudioClip virusMutateClip = audioManagerObject.GetComponent<gv_AudioList>().clipVirusMutate;
            // Plays only when the virus moves up a level, not on the final evolution.
            audioManagerObject.GetComponent<AudioManager>().PlaySingle(virusMutateClip, false, 1f);

            //if all viruses are fully evolved at the same time trigger a game over
            gameplayManagerObject.GetComponent<gv_GameplayManager>().CheckNumberOfFullyEvolvedViruses();
        }
        //else the virus is fully evolved, trigger the game over
        else
        {

            //switch off the mutation stage
            virusManagerObject.GetComponent<gv_VirusManager>().virusOutbreakActive = false;

            //initialise the virus shockwave at the position of this virus
            virusShockwaveObject = Instantiate(virusShockwavePrefab, transform.position + new Vector3(0, 0, -2), Quaternion.identity);

            //audiomanager object 
            AudioClip virusShockwaveClip = audioManagerObject.GetComponent<gv_AudioList>().clipVirusDeathShockwave;
            // Stopping the outbreak first means no further mutations are picked while the
            // game-over sequence runs.
            audioManagerObject.GetComponent<AudioManager>().PlaySingle(virusShockwaveClip, false, 1f);


            //trigger the game over
            GameObject gameplayManagerObject = GameObject.FindWithTag("Managers");
            // Looks up the "Managers" object again into a local variable that hides the field,
            // though it uses the same tag.
            gameplayManagerObject.GetComponent<gv_GameplayManager>().isGameOver = true;
        }
    }

    //destroy the gameobject then respawn
    public void DestroyAndRespawnVirus()
    {
        // Level-0 viruses are left where they are and add nothing to the pop counter.
        if (virusLevel > 0)
        {
            //reset the virus mutation
            ResetVirusMutation(transform.position);

            //re-position the virus
            transform.position = virusManagerObject.GetComponent<gv_VirusManager>().virusSpawnLocation.transform.position;

            //add to the popped virus counter
            gameplayManagerObject.GetComponent<gv_GameplayManager>().poppedVirusCounter++;
        }



    }

    //reset the virus mutation
    public void ResetVirusMutation(Vector3 popEffectPosition)
    {
        // The score gained equals the level before the reset, so a level-3 pop adds 3.
        if (virusLevel > 0)
        {
            //increase the game score
            gameplayManagerObject.GetComponent<gv_GameplayManager>().IncreaseGameScore(virusLevel);

            //reset the virus level 
            virusLevel = 0;

            //reset the speed modifier
            virusSpeedModifier = virusElements[virusLevel].virusActivityMultiplier;

            //audiomanager object 
            AudioClip virusPopResetClip = audioManagerObject.GetComponent<gv_AudioList>().clipVirusPopReset;
            audioManagerObject.GetComponent<AudioManager>().PlaySingle(virusPopResetClip, false, 1f);

            // Pop and splat effects are created at the position passed in. The splat is placed 0.2
            // further on z, behind the pop.
            //instantiate the virus pop effect at my current transform position
            virusPopEffectObject = Instantiate(virusPopEffectPrefab, popEffectPosition, Quaternion.identity);


            //start a splat effect
            virusSplatEffectObject = Instantiate(virusSplatEffectPrefab, popEffectPosition + new Vector3(0f, 0f, 0.2f), Quaternion.identity);

            //change its colour
            ParticleSystem.MainModule popParticle = virusPopEffectObject.GetComponent<ParticleSystem>().main;
            // The pop particles take the sprite's current colour, which is still the mutated
            // level's colour because UpdateVirusAttrbutes runs only at the end.
            popParticle.startColor = gameObject.GetComponent<SpriteRenderer>().color;

            //camera bounce
            Camera.main.GetComponent<camera_Bounce>().TriggerCameraBounce(1f, 1f);


            //update the virus attributes
            UpdateVirusAttrbutes();
        }


    }


    //update virus attributes
    public void UpdateVirusAttrbutes()
    {
        //set the sprite to the database sprite
        gameObject.GetComponent<SpriteRenderer>().sprite = virusElements[virusLevel].virusSprite;
        //set the sprite to the database colour
        gameObject.GetComponent<SpriteRenderer>().color = virusElements[virusLevel].virusColour;
    }

}
