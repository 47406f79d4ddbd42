using UnityEngine;

/// <summary>
/// Runs the room game's cycle. While the blocker is down the view is open and an item may be
/// clickable. While it is up, the view is covered. Each time the blocker lifts, a miss summons a
/// spectre and, unless threat has reached its limit, a new item is shown.
/// </summary>
public class Jam_Room_Manager : MonoBehaviour
{
    private GameObject managerObject;
    private GameObject audioManagerObject;


    //items
    [Header("Items")]
    public GameObject[] roomItemArray;
    /// <summary>
    /// Cleared each time a new item is picked. Stays false when no item was found, which leads to a
    /// spectre.
    /// </summary>
    public bool isItemFound;

    //view blocker
    [Header("View Blocker")]
    public GameObject viewBlockerObject;
    /// <summary>
    /// Starts with the value set in the inspector. The blocker object's own visibility must match
    /// it, because Toggle_View_Blocker only flips that state.
    /// </summary>
    public bool isBlockerEnabled;
    //blocker timers
    public float viewBlockerTimer_Disabled_Reset;
    private float viewBlockerTimer_Disabled_Current;
    public float viewBlockerTimer_Enabled_Reset;
    private float viewBlockerTimer_Enabled_Current;


    //spectre
    [Header("Spectre")]
    public GameObject[] spectreArray;
    public GameObject[] shocklineArray;
    public GameObject shockPanel;

    //game over
    public GameObject fadePanel;


    //audio
    public AnimationCurve spectreAudio_Curve;

    // Use this for initialization
    void Start()
    {
        //get the manager object
        managerObject = GameObject.FindWithTag("Managers");
        audioManagerObject = GameObject.FindWithTag("AudioManager");


        //initialise the blocker timer
        viewBlockerTimer_Disabled_Current = viewBlockerTimer_Disabled_Reset;
        viewBlockerTimer_Enabled_Current = viewBlockerTimer_Enabled_Reset;
    }

    // Update is called once per frame
    void Update()
    {
        //ensure the player is alive
        if (managerObject.GetComponent<Jam_Gameplay_Manager>().isPlayerAlive == true)
        {
            //countdown the blocker timer
            //if the blocker is enabled
            if (isBlockerEnabled == true)
            {
                //countdown the enabled blocker timer
                viewBlockerTimer_Enabled_Current -= Time.deltaTime;

                //when time runs out
                if (viewBlockerTimer_Enabled_Current <= 0)
                {
                    //if the item disappeared without being found
                    if (isItemFound == false)
                    {
                        //make a spectre appear
                        Trigger_Spectre();
                        //trigger the general shockline effect
                        Trigger_Shocklines();
                    }


                    //once all the spectres are dealt with end the game
                    if (managerObject.GetComponent<Jam_Gameplay_Manager>().threatLevel >= spectreArray.Length - 1)
                    {
                        //trigger gameOver
                        managerObject.GetComponent<Jam_Gameplay_Manager>().isPlayerAlive = false;

                        //start the fade panel
                        fadePanel.GetComponent<Jam_ShockPanel_Behaviour>().Trigger_Fade();
                        // Setting the flag after Trigger_Fade makes the fade panel start
                        // animating. Trigger_Fade alone only rewinds its timer.
                        fadePanel.GetComponent<Jam_ShockPanel_Behaviour>().isFadeActive = true;
                    }
                    else
                    {
                        //choose an item to appear
                        Pick_An_Item_To_Appear();

                        //disable the item found trigger
                        isItemFound = false;
                    }


                    //reset the blocker timers
                    Reset_Blocker_Timers();

                    //toggle the view blocker off
                    viewBlockerObject.GetComponent<Jam_View_Blocker_Behaviour>().Toggle_View_Blocker();

                    //toggle the blocker to go off
                    isBlockerEnabled = false;

                }
            }
            //if the blocker is disabled countdown the disabled blocker timer
            else
            {
                // The view is open. When this runs out, the blocker goes up and the items and
                // spectres are hidden.
                viewBlockerTimer_Disabled_Current -= Time.deltaTime;

                //when time runs out
                if (viewBlockerTimer_Disabled_Current <= 0)
                {
                    //put the items into disappear mode
                    All_Items_To_Disappear();
                    //put the spectres into disappear mode
                    Spectres_All_Disappear();


                    //reset the blocker timers
                    Reset_Blocker_Timers();

                    //toggle the blocker to go on
                    isBlockerEnabled = true;

                    //toggle the view blocker on
                    viewBlockerObject.GetComponent<Jam_View_Blocker_Behaviour>().Toggle_View_Blocker();
                }



            }
        }


    }


    //private functions
    private void Reset_Blocker_Timers()
    {
        // Both timers reset together, whichever phase just ended.
        viewBlockerTimer_Disabled_Current = viewBlockerTimer_Disabled_Reset;
        viewBlockerTimer_Enabled_Current = viewBlockerTimer_Enabled_Reset;
    }


    //public functions
    public void All_Items_To_Disappear()
    {
        //disable all room items
        for (int i = 0; i < roomItemArray.Length; i++)
        {
            // Every entry needs a Jam_Item_Behaviour.
            roomItemArray[i].GetComponent<Jam_Item_Behaviour>().Room_Item_Disappear();
        }
    }

    /// <summary>
    /// Picks one item at random, so the same item can come up again.
    /// </summary>
    public void Pick_An_Item_To_Appear()
    {
        //pick the item to appear
        int roomItemID = Random.Range(0, roomItemArray.Length);

        //toggle that room item
        roomItemArray[roomItemID].GetComponent<Jam_Item_Behaviour>().Room_Item_Appear();
    }

    /// <summary>
    /// Hides all spectres, though threatLevel keeps its value. The next spectre shown uses the new
    /// threat level as its index.
    /// </summary>
    private void Spectres_All_Disappear()
    {
        //reset the spectres
        for (int i = 0; i < spectreArray.Length; i++)
        {
            spectreArray[i].GetComponent<Jam_Spectre_Behaviour>().Spectre_Disappear();
        }
    }


    /// <summary>
    /// Threat goes up before indexing, so the first miss shows spectreArray[1] and entry 0 is never
    /// shown. The game ends once threat reaches Length - 1, which keeps the index in range.
    /// </summary>
    private void Trigger_Spectre()
    {

        //if the item was not found
        if (isItemFound == false)
        {
            //increase the threat level
            managerObject.GetComponent<Jam_Gameplay_Manager>().UpdateThreatLevel(1);

            //let that spectre appear
            spectreArray[managerObject.GetComponent<Jam_Gameplay_Manager>().threatLevel].GetComponent<Jam_Spectre_Behaviour>().Spectre_Appear();


            //change the audio volume based on the percentage of spectres already on the board
            float spectreProfilePercent = managerObject.GetComponent<Jam_Gameplay_Manager>().threatLevel / (float)spectreArray.Length;
            //this is pretty loud so reduce volume manytimes
            float correctVolume = spectreAudio_Curve.Evaluate(spectreProfilePercent);

            //play a sound effect
            audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<Jam_AudioList>().clipGameOver, false, correctVolume);
        }
    }

    /// <summary>
    /// Rewinds every shockline and the shock panel to the start of their fade. Each one fades only
    /// if its own isFadeActive is set.
    /// </summary>
    private void Trigger_Shocklines()
    {
        //trigger all the shocklines to fade away
        for (int i = 0; i < shocklineArray.Length; i++)
        {
            shocklineArray[i].GetComponent<Jam_Shockline_Behaviour>().Trigger_Fade();
        }
        //trigger the shock panel to fade away
        shockPanel.GetComponent<Jam_ShockPanel_Behaviour>().Trigger_Fade();
    }
}
