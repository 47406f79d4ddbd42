/*
 * While the broken scene is running and the player is alive, applies a random visual glitch at
 * random intervals. When the timer runs out, Glitch_All_Disable first sets each of the four
 * lasting glitches on or off by a coin flip. One glitch is then forced on, or a random message is
 * pushed through the gameplay manager's wave notification. The next interval is glitchTimer_Reset
 * scaled by 0.2 to 1.5. Attackers are looked up by tag on every glitch call, so only attackers
 * present at that moment change. The defender and the manager object are found once in Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class wcip_Glitch_Manager : MonoBehaviour
{

    /// <summary>
    /// Remembers the state of the manual T-key invisibility toggle between presses.
    /// </summary>
    bool testBool;
    public bool isGameBroken;
    public float glitchTimer_Reset;
    float glitchTimer_Current;

    public Sprite initialAttackerSprite;
    public Sprite[] randomSprites;
    /// <summary>
    /// Left at its default alpha of 0 until the colour glitch first reads a real colour.
    /// </summary>
    Color initialAttackerColour;
    public string[] altNotificationMessages;

    GameObject defenderObject;
    GameObject gameplayManagerObject;
    GameObject[] attackerArray;
    // Start is called before the first frame update
    void Start()
    {
        defenderObject = GameObject.FindWithTag("Defender");
        gameplayManagerObject = GameObject.FindWithTag("Managers");
        if(SceneManager.GetActiveScene().name == "wcip_GameScene_Broken")
        {
            isGameBroken = true;
        }

        // The first glitch comes 10 seconds after the scene starts, whatever glitchTimer_Reset
        // holds.
        glitchTimer_Current = 10;
    }

    // Update is called once per frame
    void Update()
    {
        // Both the timer and the T key are frozen once the player is dead.
        if (isGameBroken)
        {
            if (gameplayManagerObject.GetComponent<wcip_Gameplay_Manager>().isPlayerDead == false)
            {
                if (Input.GetKeyDown("t"))
                {
                    testBool = !testBool;
                    Glitch_Defender_Invisible(testBool);
                }

                glitchTimer_Current -= Time.deltaTime;
                if (glitchTimer_Current <= 0)
                {
                    Glitch_All_Disable();
                    // The integer overload of Random.Range excludes its upper bound, so this picks
                    // 0 to 4, one value per glitch case.
                    switch (Random.Range(0, 5))
                    {
                        case 0:
                            Glitch_Defender_Invisible(true);
                            break;
                        case 1:
                            Glitch_Attackers_RandomSprite(true);
                            break;
                        case 2:
                            Glitch_Attackers_RandomRotation(true);
                            break;
                        case 3:
                            Glitch_Attackers_RandomColour(true);
                            break;
                        case 4:
                            Glitch_UI_NotificationChange();
                            break;
                        default:
                            Debug.Log("something's gone wrong with the breakages - ironically");
                            break;
                    }
                    // For example, a reset of 10 puts the next glitch between 2 and 15 seconds
                    // away.
                    glitchTimer_Current = glitchTimer_Reset * Random.Range(0.2f, 1.5f);
                }
            }      
        }
    }

    void Glitch_Defender_Invisible(bool make_Defender_Invisible)
    {
        // Only the sprite renderer is switched, so the defender keeps acting while it is unseen.
        if (make_Defender_Invisible)
        {
            defenderObject.GetComponent<SpriteRenderer>().enabled = false;
        }
        else
        {
            defenderObject.GetComponent<SpriteRenderer>().enabled = true;
        }
    }

    void Glitch_Attackers_RandomSprite(bool make_Attackers_RandomSprite)
    {
        attackerArray = GameObject.FindGameObjectsWithTag("Attacker");
        if (make_Attackers_RandomSprite)
        {
            for(int i = 0; i < attackerArray.Length; i++)
            {
                // The index is 0 to Length-1, and different attackers can get the same sprite.
                int randomSpriteChoice = Random.Range(0, randomSprites.Length);
                attackerArray[i].GetComponent<SpriteRenderer>().sprite = randomSprites[randomSpriteChoice];
            }

        }
        else
        {
            for(int i = 0; i< attackerArray.Length; i++)
            {
                // Turning the glitch off puts back the single inspector-set sprite on every
                // attacker.
                attackerArray[i].GetComponent<SpriteRenderer>().sprite = initialAttackerSprite;
            }
        }
    }
    void Glitch_Attackers_RandomRotation(bool make_Attacker_RandomRotation)
    {
        attackerArray = GameObject.FindGameObjectsWithTag("Attacker");
        if (make_Attacker_RandomRotation)
        {
            for (int i = 0; i < attackerArray.Length; i++)
            {
                // The integer Random.Range gives whole degrees from 0 to 359, around the z axis
                // only.
                attackerArray[i].transform.rotation = Quaternion.Euler(0, 0, Random.Range(0, 360));
            }
        }
        else
        {
            for(int i = 0; i<attackerArray.Length; i++)
            {
                attackerArray[i].transform.rotation = Quaternion.Euler(0, 0, 0);
            }
        }
    }
    void Glitch_Attackers_RandomColour(bool make_Attacker_Random_Colour)
    {
        attackerArray = GameObject.FindGameObjectsWithTag("Attacker");
        // With no attackers there is nothing to read the initial colour from, so the call returns
        // early.
        if (attackerArray.Length == 0)
        {
            return;
        }
        // The initial colour is read once, while still unset (alpha 0), from attacker 0 before any
        // colour glitch, so turning the glitch off restores it.
        if (initialAttackerColour.a == 0)
        {
            initialAttackerColour = attackerArray[0].GetComponent<simpleColourFlash>().idleColour;
        }
        if (make_Attacker_Random_Colour)
        {
            for (int i = 0; i < attackerArray.Length; i++)
            {
                // Each channel is drawn between 0.2 and 1. The three-argument Color constructor
                // sets alpha to 1.
                attackerArray[i].GetComponent<simpleColourFlash>().idleColour = new Color(Random.Range(0.2f, 1f), Random.Range(0.2f, 1f), Random.Range(0.2f, 1f));
            }
        }
        else
        {
            for (int i = 0; i < attackerArray.Length; i++)
            {
                attackerArray[i].GetComponent<simpleColourFlash>().idleColour = initialAttackerColour;
            }
        }
    }

    void Glitch_UI_NotificationChange()
    {
        // The index is 0 to Length-1 of the message array.
        int randomMessageChoice = Random.Range(0, altNotificationMessages.Length);
        string message = altNotificationMessages[randomMessageChoice];
        // Going through TriggerWaveNotification with isOverride true means the wave counter and
        // the legion achievement checks run as for a real wave.
        gameplayManagerObject.GetComponent<wcip_Gameplay_Manager>().TriggerWaveNotification(true, message);     
    }

    void Glitch_All_Disable()
    {
        // Despite the name, each of the four glitches is independently switched on or off with
        // even odds, so a glitch can stay or come on here.
        for(int i=0; i<4; i++)
        {
            bool randomBool = Random.value < 0.5 ? true : false;
            switch (i)
            {
                case 0:
                    Glitch_Defender_Invisible(randomBool);
                    break;
                case 1:
                    Glitch_Attackers_RandomSprite(randomBool);
                    break;
                case 2:
                    Glitch_Attackers_RandomRotation(randomBool);
                    break;
                case 3:
                    Glitch_Attackers_RandomColour(randomBool);
                    break;
                default:
                    Debug.Log("No glitch to reset");
                    break;
            }
        }
    }

    
}
