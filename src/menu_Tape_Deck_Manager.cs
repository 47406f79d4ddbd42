/*
 * Runs a clickable cassette deck: transport buttons set currentTapeAction, and Update drives
 * CounterUpdate, which moves a 0 to 256 counter and redraws it each frame. During play each
 * counter tick calls TapeAudio_Play, which compares the counter with the inserted tape's
 * game_Counter marks, plays a short clip after each mark and, on an exact mark, starts the loading
 * screen and a load timer. When that timer expires, Update either shows the error object or saves
 * every tape's counter position and loads the chosen scene. Each transport press goes through
 * Button_ResetAll, which unpresses sprites, stops audio and cancels any pending load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Linq;

public class menu_Tape_Deck_Manager : MonoBehaviour
{
    GameObject audioManagerObject;
    public bool isTapeError;

    public enum CurrentTapeAction {rewind, play, forward, stop, eject};

    /// <summary>
    /// Starts stopped, so eject works before any other button is pressed.
    /// </summary>
    public CurrentTapeAction currentTapeAction = CurrentTapeAction.stop;
    [Header("Deck Operation")]
    public int counter_Value;
    public GameObject counter_Object;

    public GameObject button_Rewind_Object;
    public GameObject button_Play_Object;
    public GameObject button_Forward_Object;
    public GameObject button_Stop_Object;
    public GameObject button_Eject_Object;

    public Sprite button_Unpressed;
    public Sprite button_Pressed;

    public GameObject button_Flap_Object;
    public Sprite flap_Closed;
    public Sprite flap_Open;

    public bool isTapeInserted;
    public bool isDeckOpen;

    /// <summary>
    /// Fraction of one counter tick left; refilled to 1 after each tick.
    /// </summary>
    public float counter_Timer = 1;

    //Tape Playing
    [Header("Tape Playing")]
    public GameObject tapeObjectInsideDeck;

    /// <summary>
    /// Seconds the stop button stays drawn pressed; Button_Stop sets it to 0.5 and CounterUpdate
    /// counts it down.
    /// </summary>
    private float stopButtonResetTimer = 1;
    public bool tapeStartedLoading;
    /// <summary>
    /// Counts up from zero while tapeStartedLoading is true; Tape_StartGameLoading_Abort sets it
    /// back to zero.
    /// </summary>
    private float tapeLoadingTimer_Current;
    public float tapeLoadingTimer_Reset;

    /// <summary>
    /// Slot in the tape's game lists (0, 1 or 2), set by the mark that started loading.
    /// </summary>
    public int buildLevel;
    public GameObject loadingScreenObject;

    public GameObject loadingErrorObject;

    // Start is called before the first frame update
    void Start()
    {
        audioManagerObject = GameObject.FindWithTag("AudioManager");
    }

    // Update is called once per frame
    void Update()
    {
        //Timer for playing tapes loading the game
        CounterUpdate();

        //After timer for auto game load starts, then load
        if (tapeStartedLoading == true)
        {
            // Once the running time reaches tapeLoadingTimer_Reset the load completes;
            // InstantGameStart sets the time to that value to jump straight here.
            tapeLoadingTimer_Current = tapeLoadingTimer_Current + Time.deltaTime;
            if (tapeLoadingTimer_Current >= tapeLoadingTimer_Reset)
            {
                if (isTapeError == true)
                {
                    loadingErrorObject.SetActive(true);
                    audioManagerObject.GetComponent<AudioManager>().musicSource.Stop();
                }
                else
                {
                    //Loop through each of the tapes and save their values for next loading sequence
                    var myTapeCassettes = GameObject.FindGameObjectsWithTag("TapeCassette");
                    foreach (var myTape in myTapeCassettes)
                    {
                        myTape.GetComponent<menu_Tape_Movement>().SaveTapeCounterPosition();
                    }

                    // Maps the slot stored in buildLevel to a build index through the inserted
                    // tape's game_BuildLevelToLoad.
                    SceneManager.LoadScene(tapeObjectInsideDeck.GetComponent<menu_Tape_Fill_Details>().game_BuildLevelToLoad[buildLevel]);
                }
            }
        }

    }

    private void CounterUpdate() //For when someone presses the buttons.
    {
        //Rewind button pressed -count down
        if (currentTapeAction == CurrentTapeAction.rewind)
        {
            // Twenty times the play rate: about 20 counter steps per second, against one per
            // second during play.
            counter_Timer = counter_Timer - Time.deltaTime * 20;

            if (counter_Timer <= 0)
            {
                counter_Value = counter_Value - 1;
                counter_Timer = 1;
            }

            if (counter_Value <= 0)
            {
                Button_ResetAll();
                currentTapeAction = CurrentTapeAction.stop;
            }

        }

        //Regular play - count up
        if (currentTapeAction == CurrentTapeAction.play)
        {
            counter_Timer = counter_Timer - Time.deltaTime;

            if (counter_Timer <= 0)
            {
                counter_Value = counter_Value + 1;
                counter_Timer = 1;
                // Called only on play ticks, after the counter has moved, so rewinding or
                // fast-forwarding past a mark never starts a game.
                TapeAudio_Play();
            }

            // Play stops once the counter reaches 256, after TapeAudio_Play has already run for
            // that tick.
            if (counter_Value >= 256)
            {
                Button_ResetAll();
                currentTapeAction = CurrentTapeAction.stop;
            }
        }

        //Fastforward pressed - count up
        if (currentTapeAction == CurrentTapeAction.forward)
        {
            counter_Timer = counter_Timer - Time.deltaTime * 20;

            if (counter_Timer <= 0)
            {
                counter_Value = counter_Value + 1;
                counter_Timer = 1;
            }

            if (counter_Value >= 256)
            {
                Button_ResetAll();
                currentTapeAction = CurrentTapeAction.stop;
            }
        }

        //Special Stop Operation
        if (currentTapeAction == CurrentTapeAction.stop)
        {
            // Only Button_Stop leaves the stop sprite pressed, since Button_ResetAll unpresses it;
            // this branch keeps it down until stopButtonResetTimer runs out, then releases it.
            if (button_Stop_Object.GetComponent<SpriteRenderer>().sprite == button_Pressed)
            {
                if (stopButtonResetTimer > 0)
                {
                    stopButtonResetTimer = stopButtonResetTimer - Time.deltaTime;
                }
                else
                {
                    button_Stop_Object.GetComponent<SpriteRenderer>().sprite = button_Unpressed;
                }
            }
        }

        // "d3" pads to three digits and Aggregate appends a space after each character, so 42
        // shows as "0 4 2 ".
        counter_Object.GetComponent<TextMesh>().text = counter_Value.ToString("d3").Aggregate(string.Empty, (c, i) => c + i + " ");
    }

    /// Button Press Animations
    public void Button_Rewind()
    {
        // Transport buttons act only with a tape inserted and the lid shut.
        if (isTapeInserted == true && isDeckOpen == false)
        {
            // Resetting first cancels any pending load and silences the previous sound before this
            // button is drawn pressed.
            Button_ResetAll();
            button_Rewind_Object.GetComponent<SpriteRenderer>().sprite = button_Pressed;
            currentTapeAction = CurrentTapeAction.rewind;

            audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<menu_AudioList>().clipDeck_ButtonPress);
            audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<menu_AudioList>().clipDeck_TapeWhirring, true);
        }
    }

    public void Button_Play()
    {
        if (isTapeInserted == true && isDeckOpen == false)
        {
            Button_ResetAll();
            button_Play_Object.GetComponent<SpriteRenderer>().sprite = button_Pressed;
            currentTapeAction = CurrentTapeAction.play;

            audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<menu_AudioList>().clipDeck_ButtonPress);
        }
    }

    public void Button_Forward()
    {
        if (isTapeInserted == true && isDeckOpen == false)
        {
            Button_ResetAll();
            button_Forward_Object.GetComponent<SpriteRenderer>().sprite = button_Pressed;
            currentTapeAction = CurrentTapeAction.forward;

            audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<menu_AudioList>().clipDeck_ButtonPress);
            audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<menu_AudioList>().clipDeck_TapeWhirring, true);
        }
    }

    /// <summary>
    /// Stop has no tape or lid check, so it can always release the other buttons and cancel
    /// loading.
    /// </summary>
    public void Button_Stop()
    {
        Button_ResetAll();
        stopButtonResetTimer = 0.5f;
        button_Stop_Object.GetComponent<SpriteRenderer>().sprite = button_Pressed;
        currentTapeAction = CurrentTapeAction.stop;

        audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<menu_AudioList>().clipDeck_ButtonPress);

    }

    public void Button_Eject()
    {
        // The lid only toggles while stopped; the flap sprite itself records whether it is open.
        if (currentTapeAction == CurrentTapeAction.stop)
        {
            if (button_Flap_Object.GetComponent<SpriteRenderer>().sprite == flap_Closed)
            {
                button_Flap_Object.GetComponent<SpriteRenderer>().sprite = flap_Open;
                isDeckOpen = true;
                audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<menu_AudioList>().clipDeck_ButtonPopup);

            }
            else
            {
                button_Flap_Object.GetComponent<SpriteRenderer>().sprite = flap_Closed;
                isDeckOpen = false;
                audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<menu_AudioList>().clipDeck_CloseLid);
            }
        }
    }

    /// <summary>
    /// Also called by CounterUpdate when a counter limit is hit; because it calls
    /// Tape_StartGameLoading_Abort, pressing any transport button cancels a load that has started.
    /// </summary>
    public void Button_ResetAll()
    {
        button_Rewind_Object.GetComponent<SpriteRenderer>().sprite = button_Unpressed;
        button_Play_Object.GetComponent<SpriteRenderer>().sprite = button_Unpressed;
        button_Forward_Object.GetComponent<SpriteRenderer>().sprite = button_Unpressed;
        button_Stop_Object.GetComponent<SpriteRenderer>().sprite = button_Unpressed;
        button_Eject_Object.GetComponent<SpriteRenderer>().sprite = button_Unpressed;
        TapeAudio_Stop();
        audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<menu_AudioList>().clipDeck_ButtonPopup, false, 1f);

        Tape_StartGameLoading_Abort();
    }

    //Sound Handling - first instance of game IDs before "loading"
    private void TapeAudio_Play()
    {
        // Each branch covers the span from one mark up to the next; with marks 10, 80 and 150, a
        // counter of 15 falls in the first span and 150 or more in the last. Below the first mark
        // nothing plays. The spans assume ascending marks, and game_Counter needs at least three
        // entries.
        if (counter_Value >= tapeObjectInsideDeck.GetComponent<menu_Tape_Fill_Details>().game_Counter[0] && counter_Value < tapeObjectInsideDeck.GetComponent<menu_Tape_Fill_Details>().game_Counter[1])
        {
            // Steps since the mark; only the first ten (0 to 9) pass a starting point to
            // PlayAudioFromPoint, so counter 15 with mark 10 plays from point 5 and counter 20
            // plays nothing.
            int numberInSequence = counter_Value - tapeObjectInsideDeck.GetComponent<menu_Tape_Fill_Details>().game_Counter[0];
            if (numberInSequence < 10)
            {
                audioManagerObject.GetComponent<AudioManager>().PlayAudioFromPoint(audioManagerObject.GetComponent<menu_AudioList>().clipTestAudio, numberInSequence, 0.05f);
            }

            // Only the exact mark starts loading, so with marks 80 and 150, pressing play at 85
            // loads nothing until the counter reaches 150.
            if (counter_Value == tapeObjectInsideDeck.GetComponent<menu_Tape_Fill_Details>().game_Counter[0])
            {
                Tape_StartGameLoading_LoadSequence(0);
            }
        }

        else if (counter_Value >= tapeObjectInsideDeck.GetComponent<menu_Tape_Fill_Details>().game_Counter[1] && counter_Value < tapeObjectInsideDeck.GetComponent<menu_Tape_Fill_Details>().game_Counter[2])
        {
            int numberInSequence = counter_Value - tapeObjectInsideDeck.GetComponent<menu_Tape_Fill_Details>().game_Counter[1];
            if (numberInSequence < 10)
            {
                audioManagerObject.GetComponent<AudioManager>().PlayAudioFromPoint(audioManagerObject.GetComponent<menu_AudioList>().clipTestAudio, numberInSequence, 0.05f);
            }

            if (counter_Value == tapeObjectInsideDeck.GetComponent<menu_Tape_Fill_Details>().game_Counter[1])
            {
                Tape_StartGameLoading_LoadSequence(1);
            }
        }

        else if (counter_Value >= tapeObjectInsideDeck.GetComponent<menu_Tape_Fill_Details>().game_Counter[2])
        {
            int numberInSequence = counter_Value - tapeObjectInsideDeck.GetComponent<menu_Tape_Fill_Details>().game_Counter[2];
            if (numberInSequence < 10)
            {
                audioManagerObject.GetComponent<AudioManager>().PlayAudioFromPoint(audioManagerObject.GetComponent<menu_AudioList>().clipTestAudio, numberInSequence, 0.05f);
            }

            if (counter_Value == tapeObjectInsideDeck.GetComponent<menu_Tape_Fill_Details>().game_Counter[2])
            {
                Tape_StartGameLoading_LoadSequence(2);
            }
        }
    }

    private void TapeAudio_Stop()
    {
        audioManagerObject.GetComponent<AudioManager>().musicSource.Stop();
        audioManagerObject.GetComponent<AudioManager>().efxSource.Stop();
    }

    /// <summary>
    /// Hands off to the loading screen: isTapePlaying starts its countdown, and the line parent's
    /// image becomes the icon that Results_Scene_Manager lists for this slot's build level.
    /// </summary>
    private void Tape_StartGameLoading_LoadSequence(int levelToLoadFromList)
    {
        Debug.Log(levelToLoadFromList);
        loadingScreenObject.GetComponent<menu_LoadingScreen>().isTapePlaying = true; //Starts timer
        loadingScreenObject.GetComponent<menu_LoadingScreen>().loadingline_ParentObject.GetComponent<Image>().sprite = GameObject.FindWithTag("GameDatabase").GetComponent<Results_Scene_Manager>().game_Icons[tapeObjectInsideDeck.GetComponent<menu_Tape_Fill_Details>().game_BuildLevelToLoad[levelToLoadFromList]];
        // Update later uses buildLevel to pick the scene.
        tapeStartedLoading = true;
        buildLevel = levelToLoadFromList;
    }

    /// <summary>
    /// Clears the load timer here and rewinds the loading screen's countdown.
    /// </summary>
    private void Tape_StartGameLoading_Abort()
    {
        tapeStartedLoading = false;
        tapeLoadingTimer_Current = 0f;
        loadingScreenObject.GetComponent<menu_LoadingScreen>().LoadingLines_Abort();
    }

    //Access from loadingscreen skip button
    public void InstantGameStart()
    {
        // Update adds deltaTime before comparing, so the load completes on the next frame.
        tapeLoadingTimer_Current = tapeLoadingTimer_Reset;
    }
}
