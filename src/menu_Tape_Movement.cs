using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drag-and-drop cassette that snaps into the deck, spins its reels while inserted, and keeps its
/// own counter position per tape_ID in PlayerPrefs.
/// </summary>
public class menu_Tape_Movement : MonoBehaviour
{
    //. find scene objects
    GameObject tapeDeckManagerObject;
    GameObject audioManagerObject;

    //. variables
    [Header("Tape Moving")]
    public float moveSpeed;
    public float rotationSpeed;

    float camDistance;
    float objPositionOffset;
    /// <summary>
    /// Used as the denominator for the ribbon fill; if it differs from the deck's counter range,
    /// the ribbons over- or under-fill.
    /// </summary>
    int tapeCounterPosition_Max = 256; //- this should be the same variable in the Tape Deck Manager.

    public bool isTapeBeingHeld;
    public bool isTapeReadyToPlay;

    [Header("Tape Playing")]
    public int tapeCounterPosition_Current;
    public GameObject[] tapeHoles;
    public float tapeHoleRotationSpeed_Normal;
    public float tapeHoleRotationSpeed_FastMultiplier;
    public GameObject[] tapeRibbons;

    /// <summary>
    /// Filled in Start with exactly two entries, so tapeRibbons must hold at least two objects.
    /// </summary>
    List<Vector3> tapeRibbon_InitialPositions = new List<Vector3>();
    float ribbonSize_Min = 0.3f;
    float ribbonSize_Max = 0.8f;



    void Start()
    {
        //. find scene objects
        tapeDeckManagerObject = GameObject.FindWithTag("TapeDeckManager");
        audioManagerObject = GameObject.FindWithTag("AudioManager");

        //. save the tapeRibbon initial positions to an array.
        tapeRibbon_InitialPositions.Add(tapeRibbons[0].transform.localPosition);
        tapeRibbon_InitialPositions.Add(tapeRibbons[1].transform.localPosition);

        //. load saved tapeposition
        LoadTapeCounterPosition();


        //. PRE SETTINGS ON START
        transform.localScale = new Vector3(0.6f, 0.6f, 1f);

        //. after setting variables, run the tape ribbon code for positioning.
        Update_TapeRibbons(tapeCounterPosition_Current, tapeCounterPosition_Max);
    }


    void Update()
    {
        if (isTapeReadyToPlay)
        {
            //# REWIND
            if (tapeDeckManagerObject.GetComponent<menu_Tape_Deck_Manager>().currentTapeAction == menu_Tape_Deck_Manager.CurrentTapeAction.rewind)
            {
                for (int i = 0; i < tapeHoles.Length; i++)
                {
                    // Negative multiplier spins the reels backwards at the fast speed.
                    tapeHoles[i].transform.Rotate((new Vector3(0f, 0f, 1f)) * Time.deltaTime * tapeHoleRotationSpeed_Normal * -tapeHoleRotationSpeed_FastMultiplier);
                }
            }

            //# PLAY
            if (tapeDeckManagerObject.GetComponent<menu_Tape_Deck_Manager>().currentTapeAction == menu_Tape_Deck_Manager.CurrentTapeAction.play)
            {
                for (int i = 0; i < tapeHoles.Length; i++)
                {
                    tapeHoles[i].transform.Rotate((new Vector3(0f, 0f, 1f)) * Time.deltaTime * tapeHoleRotationSpeed_Normal);
                }
            }

            //# FORWARD
            if (tapeDeckManagerObject.GetComponent<menu_Tape_Deck_Manager>().currentTapeAction == menu_Tape_Deck_Manager.CurrentTapeAction.forward)
            {
                for (int i = 0; i < tapeHoles.Length; i++)
                {
                    tapeHoles[i].transform.Rotate((new Vector3(0f, 0f, 1f)) * Time.deltaTime * tapeHoleRotationSpeed_Normal * tapeHoleRotationSpeed_FastMultiplier);
                }
            }

            //. manually refresh tape key ribbons
            tapeCounterPosition_Current = tapeDeckManagerObject.GetComponent<menu_Tape_Deck_Manager>().counter_Value;
            Update_TapeRibbons(tapeCounterPosition_Current, tapeCounterPosition_Max);
        }
    }

    void OnMouseDown()
    {
        //. If the tape is inside a closed deck, do not allow tape relocation.
        if (tapeDeckManagerObject.GetComponent<menu_Tape_Deck_Manager>().isTapeInserted && tapeDeckManagerObject.GetComponent<menu_Tape_Deck_Manager>().isDeckOpen == false && isTapeReadyToPlay)
        {
            Debug.Log("can't access tape");
            return;
        }


        //. if running the minigame with this tape, save it and refresh the tape deck
        if (isTapeReadyToPlay)
        {
            // Captures and saves the counter before clearing the deck reference, so a drop straight
            // back into the deck loads this value.
            tapeCounterPosition_Current = tapeDeckManagerObject.GetComponent<menu_Tape_Deck_Manager>().counter_Value;
            SaveTapeCounterPosition();
            tapeDeckManagerObject.GetComponent<menu_Tape_Deck_Manager>().tapeObjectInsideDeck = null;
            tapeDeckManagerObject.GetComponent<menu_Tape_Deck_Manager>().isTapeInserted = false;
            isTapeReadyToPlay = false;
        }


        //. CODE FOR CHANGING SCALE, AND POSITION
        camDistance = transform.position.z - Camera.main.transform.position.z; //- this is used to handle the mouse/screen/object positioning (-10 is the cam.z and .3 is displayDeck_Cassette position on the Z axis.)
        transform.localScale = new Vector3(1.2f, 1.2f, 1f);

        // Held tape is pulled to z -2, in front of resting tapes at z -1.
        objPositionOffset = -2f;
        Vector3 positionZFix = transform.position;
        positionZFix.z = objPositionOffset;
        transform.position = positionZFix;
        isTapeBeingHeld = true;

        //. play audio cue
        audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<menu_AudioList>().clipCassette_Pickup);
    }

    void OnMouseUp()
    {
        //. Distance from the tape, offset 2 units on the Z axis, to the deck target.
        Vector3 playerPosition = GameObject.FindWithTag("Player").transform.position;
        // The tape is at z -2 while held, so adding 2 compares it on the deck's plane; a drop
        // within 1 unit counts as inserted.
        float distanceToTarget = Vector3.Distance(transform.position + new Vector3(0f, 0f, 2f), playerPosition);

        //. If the tape is inside a closed deck, do not allow tape relocation.
        if (tapeDeckManagerObject.GetComponent<menu_Tape_Deck_Manager>().isTapeInserted && tapeDeckManagerObject.GetComponent<menu_Tape_Deck_Manager>().isDeckOpen == false && isTapeReadyToPlay)
        {
            Debug.Log("tape can't be held");
            return;
        }

        //.if tape is specifically cast onto the tape deck and deck is open and nothing is already in the tape deck, snap the tape into position and play that game
        if (distanceToTarget <= 1f && tapeDeckManagerObject.GetComponent<menu_Tape_Deck_Manager>().isDeckOpen == true && tapeDeckManagerObject.GetComponent<menu_Tape_Deck_Manager>().isTapeInserted == false)
        {
            Vector3 newPosition = playerPosition; //- store new position
            newPosition.z = 0.3f; //- alter Z position.
            transform.position = newPosition; //- apply to the transform
            transform.rotation = GameObject.FindWithTag("Player").transform.rotation; //- set to same as position
            transform.localScale = new Vector3(1f, 1f, 1f);

            tapeDeckManagerObject.GetComponent<menu_Tape_Deck_Manager>().isTapeInserted = true;
            tapeDeckManagerObject.GetComponent<menu_Tape_Deck_Manager>().tapeObjectInsideDeck = gameObject;

            // Kinematic stops physics from pushing the tape out of the deck slot.
            GetComponent<Rigidbody2D>().isKinematic = true;
            isTapeReadyToPlay = true;

            gameObject.layer = LayerMask.NameToLayer("InsideDeck");

            //. Restore current counter state based on tape holiday, and load deck counter.
            LoadTapeCounterPosition();
            tapeDeckManagerObject.GetComponent<menu_Tape_Deck_Manager>().counter_Value = tapeCounterPosition_Current;

            //. play audio cue
            audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<menu_AudioList>().clipDeck_CassetteInsert);
        }

        //. else snap the tape back to its initial position.  (also do this if nothing else but the deck is open, it looks fucking dumb otherwise).
        else
        {
            transform.localScale = new Vector3(0.6f, 0.6f, 1f);

            //. if pos is left, snap to 0. 
            if (transform.position.x < 0f)
            {
                Vector3 newPosition = transform.position;
                newPosition.x = 0f;
                transform.position = newPosition;
            }

            //-we have to call this every time the mouse is dropped to make sure the scale is on the front (in case background scale changes without warning.)
            objPositionOffset = -1f;
            Vector3 positionZFix = transform.position;
            positionZFix.z = objPositionOffset;
            transform.position = positionZFix;

            //. Save the current tape counter state to this tapeHoliday.  
            SaveTapeCounterPosition();

            GetComponent<Rigidbody2D>().isKinematic = false;
            gameObject.layer = LayerMask.NameToLayer("Default");

            //. play audio cue
            audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<menu_AudioList>().clipCassette_Drop);
        }

        //. de-grab the tape either way
        isTapeBeingHeld = false;
    }

    void OnMouseDrag()
    {
        if (isTapeBeingHeld)
        {
            //. Math to replace the tape X and Y to the mouse position (reduced by half the screen width and height.)
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, camDistance); //-don't forget to take into account the obj position on the Z when taking the detemination pos := cam distance to obj from Z axis.
            Vector3 objectPos = Camera.main.ScreenToWorldPoint(mousePos);
            objectPos.z = objPositionOffset;
            transform.position = Vector3.Lerp(transform.position, objectPos, Time.deltaTime * moveSpeed);

            //. wash out the z rotation.
            if (transform.rotation.z != 0)
            {
                Quaternion tempRotation = transform.rotation;
                tempRotation.z = Mathf.Lerp(tempRotation.z, 0f, Time.deltaTime * rotationSpeed);
                transform.rotation = tempRotation;
            }
        }
    }

    /// <summary>
    /// Maps counter to ribbon sizes: one reel shrinks from 0.8 to 0.3 as the other grows from 0.3
    /// to 0.8. Example: counter 128 of 256 gives 50%, both sizes 0.55.
    /// </summary>
    void Update_TapeRibbons(float tapeCounterCurrent, float tapeCounterMax)
    {
        // Both arguments are float, so the division is not truncated; a max of zero would give
        // infinity.
        float percentageFull = tapeCounterCurrent / tapeCounterMax * 100;

        //. start ribbon full, and alter the positions by the percentage (this can be inverted by swapping ribbon_size_min/max)
        float ribbonTotalRange = ribbonSize_Max - ribbonSize_Min;
        float tapeRibbon_SizeFinal = ribbonSize_Max - ((ribbonTotalRange / 100) * percentageFull);

        tapeRibbons[0].transform.localScale = new Vector3(tapeRibbon_SizeFinal, tapeRibbon_SizeFinal + 0.1f, 1f); 
        // Shifts the ribbon left by half its shrink so it stays anchored on one side.
        tapeRibbons[0].transform.localPosition = tapeRibbon_InitialPositions[0] - new Vector3((((ribbonSize_Max - tapeRibbon_SizeFinal) / 2)), 0f, 0f);

        float sizeFinal2 = ((ribbonTotalRange / 100) * percentageFull) + ribbonSize_Min;
        tapeRibbons[1].transform.localScale = new Vector3(sizeFinal2, sizeFinal2 + 0.1f, 1f);
        tapeRibbons[1].transform.localPosition = tapeRibbon_InitialPositions[1] - new Vector3((((sizeFinal2 - ribbonSize_Min) / 2)), 0f, 0f);
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        //. play audio cue
        audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<menu_AudioList>().clipCassette_Impact);
    }

    //. save the current tape counter state to this tapeHoliday
    public void SaveTapeCounterPosition()
    {
        // Key is "TapePosition" plus tape_ID, so tapes sharing an ID share one saved position.
        PlayerPrefs.SetInt("TapePosition" + gameObject.GetComponent<menu_Tape_Fill_Details>().tape_ID, tapeCounterPosition_Current);
    }

    //. load the current tape counter state to this tapeHoliday
    public void LoadTapeCounterPosition()
    {
        // A tape never saved reads 0, the start of the tape.
        tapeCounterPosition_Current = PlayerPrefs.GetInt("TapePosition" + gameObject.GetComponent<menu_Tape_Fill_Details>().tape_ID);
    }
}
