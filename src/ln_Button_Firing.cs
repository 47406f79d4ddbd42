using UnityEngine;

/// <summary>
/// Fires the first idle missile in this button's colour, with the muzzle flash and sound.
/// </summary>
public class ln_Button_Firing : MonoBehaviour
{
    GameObject audioManagerObject;

    public bool buttonActive;
    /// <summary>
    /// Cleared by Update once buttonDisabledTimer reaches zero.
    /// </summary>
    public bool buttonTempDisabled;
    public Sprite[] missileSpriteArray;
    
    // ElementName & elementID are set via Editor
    public string elementName;
    /// <summary>
    /// Indexes missileSpriteArray, so it must be below its length.
    /// </summary>
    public int elementID;

    float buttonDisabledTimer;

    [Header("Anim")]
    public AnimationCurve buttonPressAnim_Curve;
    float buttonPressAnim_Timer;
    float buttonPressAnim_Value;

    // Start is called before the first frame update
    void Start()
    {
        audioManagerObject = GameObject.FindWithTag("AudioManager");
    }

    // Update is called once per frame
    void Update()
    {
        if (buttonTempDisabled)
        {
            buttonDisabledTimer -= Time.deltaTime;
            if(buttonDisabledTimer <= 0)
            {
                buttonTempDisabled = false;
            }
        }        
    }

    public void TempDisableButton(float timeToDisableButton)
    {
        // Calls on a button that is not yet active are ignored.
        if (buttonActive == true)
        {
            buttonDisabledTimer = timeToDisableButton;
            buttonTempDisabled = true;
        }
    }

    public void FireMissile()
    {
        // Fire missile only if button has been deemed active, and isn't temporarily disabled (ie. in the time it takes for original missile to explode)
        if(buttonActive == true && buttonTempDisabled == false)
        {
            // Button appearance anim
            this.gameObject.GetComponent<ln_Button_Appearance>().TriggerButtonPressAnimation();

            // Find all missiles
            GameObject[] missileArray = GameObject.FindGameObjectsWithTag("missile");

            // Check each missile to see if it's busy or not
            for (int j = 0; j < missileArray.Length; j++)
            {
                // If missile is available to be set active
                if (missileArray[j].GetComponent<ln_Missile_Behaviour>().missileStateActive == false)
                {
                    // Set Missile sprite
                    missileArray[j].GetComponent<SpriteRenderer>().sprite = missileSpriteArray[elementID];

                    // Set Missile name
                    missileArray[j].name = elementName;

                    // Set missie position
                    Vector3 missilePos = GameObject.FindWithTag("Player").transform.position;
                    // Missiles spawn 0.75 right of the player; the flash uses 0.5.
                    missilePos.x += .75f;
                    missileArray[j].transform.position = missilePos;

                    // Set missile rotation
                    missileArray[j].transform.rotation = GameObject.Find("ln_Ground").transform.rotation;

                    // Set missile state from inactive to active
                    missileArray[j].GetComponent<ln_Missile_Behaviour>().missileStateActive = true;

                    // Stops after one missile so a press launches only one.
                    break;
                }
            }

            // Position muzzle flare
            GameObject muzzleFlare = GameObject.Find("muzzleflare");
            muzzleFlare.transform.position = GameObject.FindWithTag("Player").transform.position;
            Vector3 muzzleFlareOffset = new Vector3(0.5f, 0f, 0f);
            muzzleFlare.transform.position += muzzleFlareOffset;

            // Flare flip random
            if (Random.Range(0, 2) == 0)
            {
                // Flips about half the time, so successive flashes vary.
                muzzleFlare.GetComponent<SpriteRenderer>().flipY = !muzzleFlare.GetComponent<SpriteRenderer>().flipY;
            }

            // Set muzzle flare visible
            muzzleFlare.GetComponent<ln_MuzzleFlare_Behaviour>().muzzleFlareActive = true;

            // Play missile fire sound
            audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<ln_AudioList>().clipMissileFire);
        }
    }
}
