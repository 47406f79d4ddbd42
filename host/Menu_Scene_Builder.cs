/*
 * Builds the menu scene in code: camera, audio list with blank clips, Steam object, a Managers
 * object holding only achievement_Manager, and the GameDatabase shared with the results scene.
 * Deck() makes the tape deck with its five buttons, flap, counter and slot, and Build then hands
 * the deck the loading screen and a hidden error sprite. Tape() is called for t = 0 to 5 to lay
 * out the cassettes, each with its own list of build indices. Two shortcuts follow: a floating
 * sprite set to build 18 and a UI button that calls menu_LevelLoader.LoadLevel(17).
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>Menu_Scene: the tape deck on the left, six cassettes holding games 2 to 18 on the right, the loading screen, an instant-load sprite and a level-loader button.</summary>
public static class Menu_Scene_Builder
{
    public static void Build()
    {
        Kit.Camera();
        Kit.Audio<menu_AudioList>();
        Kit.Steam();
        // This Managers object is built by hand rather than with Kit.Managers, so it has no
        // Analytics_Manager or endGame_Actions.
        Kit.Obj("Managers", "Managers").AddComponent<achievement_Manager>();
        Results_Scene_Builder.Database();

        menu_Tape_Deck_Manager deck = Deck();
        deck.loadingScreenObject = LoadingScreen();
        // The error sprite sits at z = -6, in front of the loading screen at -5, and starts
        // inactive.
        deck.loadingErrorObject = Kit.Obj("LoadingError", null, new Vector3(0, 0, -6));
        Kit.Renderer(deck.loadingErrorObject);
        deck.loadingErrorObject.SetActive(false);

        for (int t = 0; t < 6; t++) Tape(t);

        GameObject instant = Kit.Obj("InstantLoad", null, new Vector3(-5.5f, 4, 0));
        Kit.Renderer(instant);
        Kit.Box(instant);
        menu_InstantLoad_Button instantLoad = instant.AddComponent<menu_InstantLoad_Button>();
        instantLoad.buildLevelID = 18;
        instantLoad.tint_LimitedEditions = new[] { Color.white };
        simple_FloatAbout floating = instant.AddComponent<simple_FloatAbout>();
        floating.isFloatAboutActive = true;
        floating.newPositionTimerReset = 1f;
        floating.floatAboutSpeed = 2f;
        floating.distanceMultiplier = 1f;

        menu_LevelLoader loader = Kit.Obj("LevelLoader").AddComponent<menu_LevelLoader>();
        Kit.Button("LevelLoaderButton", () => loader.LoadLevel(17), null, new Vector3(-300, 250, 0));
    }

    static menu_Tape_Deck_Manager Deck()
    {
        GameObject g = Kit.Obj("TapeDeck", "TapeDeckManager", new Vector3(-3.5f, 0, 0));
        Kit.Renderer(g);
        menu_Tape_Deck_Manager deck = g.AddComponent<menu_Tape_Deck_Manager>();
        deck.button_Unpressed = Kit.Sprite("button_Unpressed");
        deck.button_Pressed = Kit.Sprite("button_Pressed");
        deck.flap_Closed = Kit.Sprite("flap_Closed");
        deck.flap_Open = Kit.Sprite("flap_Open");
        deck.tapeLoadingTimer_Reset = 3f;

        GameObject[] buttons = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            // Button i takes the ButtonType whose value is i and is named after it. The fields
            // assigned below read buttons 0 to 4 as rewind, play, forward, stop and eject, so that
            // enum's order must stay in step with them.
            menu_Tape_Deck_ButtonPress.ButtonType type = (menu_Tape_Deck_ButtonPress.ButtonType)i;
            // Local x is i - 2, which puts the five buttons at -2, -1, 0, 1 and 2 below the deck.
            buttons[i] = Kit.Child(g, type.ToString(), new Vector3(i - 2, -1.5f, 0));
            buttons[i].AddComponent<SpriteRenderer>().sprite = deck.button_Unpressed;
            Kit.Box(buttons[i], 0.8f, 0.6f);
            buttons[i].AddComponent<menu_Tape_Deck_ButtonPress>().buttonType = type;
        }
        deck.button_Rewind_Object = buttons[0];
        deck.button_Play_Object = buttons[1];
        deck.button_Forward_Object = buttons[2];
        deck.button_Stop_Object = buttons[3];
        deck.button_Eject_Object = buttons[4];

        // The flap sits behind the slot and above it, so a tape in the deck is clicked before it.
        deck.button_Flap_Object = Kit.Child(g, "Flap", new Vector3(0, 1.3f, 0.5f));
        deck.button_Flap_Object.AddComponent<SpriteRenderer>().sprite = deck.flap_Closed;
        Kit.Box(deck.button_Flap_Object, 2.4f, 2.2f);
        deck.button_Flap_Object.AddComponent<menu_Tape_Deck_Flap>();

        deck.counter_Object = Kit.Child(g, "Counter", new Vector3(0, -0.5f, 0));
        deck.counter_Object.AddComponent<TextMesh>();
        // The slot child carries the Player tag. It is the only object this builder tags that way.
        Kit.Child(g, "DeckSlot", new Vector3(0, 1, 0)).tag = "Player";
        return deck;
    }

    /// <summary>Tape t holds games 2+3t, 3+3t and 4+3t at marks 5, 85 and 165; the last tape's third slot is unused.</summary>
    static void Tape(int t)
    {
        // Tapes fill two rows of three. x = 1.5 + 2(t mod 3) gives 1.5, 3.5 and 5.5, and integer
        // division t / 3 puts tapes 0-2 at y = 3 and tapes 3-5 at y = 1.5.
        GameObject g = Kit.Obj("Tape" + t, "TapeCassette", new Vector3(1.5f + 2f * (t % 3), 3f - 1.5f * (t / 3), -1));
        Kit.Renderer(g);
        Kit.Box(g, 2f, 1.3f);
        // Passing false gives a dynamic Rigidbody2D with gravity scale 0, instead of Kit.Body's
        // kinematic default.
        Kit.Body(g, false);

        menu_Tape_Movement movement = g.AddComponent<menu_Tape_Movement>();
        movement.moveSpeed = 10f;
        movement.rotationSpeed = 10f;
        movement.tapeHoleRotationSpeed_Normal = 90f;
        movement.tapeHoleRotationSpeed_FastMultiplier = 4f;
        movement.tapeHoles = new[] { Kit.Child(g, "HoleLeft", new Vector3(-0.5f, 0, 0)), Kit.Child(g, "HoleRight", new Vector3(0.5f, 0, 0)) };
        movement.tapeRibbons = new[] { Kit.Child(g, "RibbonLeft", new Vector3(-0.5f, 0, 0)), Kit.Child(g, "RibbonRight", new Vector3(0.5f, 0, 0)) };
        foreach (GameObject part in movement.tapeHoles) Kit.Renderer(part);
        foreach (GameObject part in movement.tapeRibbons) Kit.Renderer(part);

        menu_Tape_Fill_Details details = g.AddComponent<menu_Tape_Fill_Details>();
        details.tapeFill = Kit.Child(g, "Fill");
        Kit.Renderer(details.tapeFill);
        details.tapeLabels = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            details.tapeLabels[i] = Kit.Child(g, "Label" + i, new Vector3(0, 0.5f - 0.4f * i, 0));
            details.tapeLabels[i].AddComponent<TextMesh>();
        }
        details.tape_ID = t;
        // The colour shifts from red toward blue as t grows: tape 0 is (1, 0.3, 0) and tape 5 is
        // about (0.17, 0.3, 0.83).
        details.tape_Colour = new Color(1f - t / 6f, 0.3f, t / 6f);
        bool full = t < 5;
        // For example, tape 4 holds builds 14, 15 and 16. Tape 5 holds 17 and 18; its third slot
        // gets build 0 and counter mark 999, and it is marked unavailable.
        details.game_BuildLevelToLoad = new[] { 2 + 3 * t, 3 + 3 * t, full ? 4 + 3 * t : 0 };
        details.game_Counter = new[] { 5, 85, full ? 165 : 999 };
        details.game_IsAvailable = new[] { true, true, full };
    }

    static GameObject LoadingScreen()
    {
        // A trigger box over the whole view that takes the clicks while the game loads.
        GameObject screen = Kit.Obj("LoadingScreen", null, new Vector3(0, 0, -5));
        // The 14 by 10 trigger is created disabled, and the black background below is hidden as
        // well.
        Kit.Box(screen, 14f, 10f, true).enabled = false;
        menu_LoadingScreen loading = screen.AddComponent<menu_LoadingScreen>();
        loading.delayForLoadingLinesToAppear_Reset = 1f;
        loading.lineSpawnDelayTimer_Reset = 0.05f;

        Image background = Kit.Image("LoadingBackground", screen.transform);
        background.color = Color.black;
        background.enabled = false;
        loading.backgroundObject = background.gameObject;
        Image icon = Kit.Image("LoadingIcon", screen.transform);
        icon.sprite = null;
        loading.loadingline_ParentObject = icon.gameObject;

        loading.loadingLinePrefab = Engine.Prefab("LoadingLine", typeof(RectTransform), typeof(Image), typeof(ui_ObjectMover));
        loading.loadingLinePrefab.GetComponent<Image>().sprite = Kit.Sprite("LoadingLine");
        // Loading lines slide along a horizontal vector of -800, and the skip button along a
        // vertical one of -200. Both use SlideIn's 0.25 s timing.
        SlideIn(loading.loadingLinePrefab.GetComponent<ui_ObjectMover>(), new Vector2(-800, 0));

        // The skip button is a child of the loading screen and calls SkipLoadingSequence on click.
        Button skip = Kit.Button("SkipButton", loading.SkipLoadingSequence, screen.transform, new Vector3(300, -250, 0));
        SlideIn(skip.gameObject.AddComponent<ui_ObjectMover>(), new Vector2(0, -200));
        loading.slipLoadButtonObject = skip.gameObject;
        return screen;
    }

    /// <summary>Starts the UI object moveVector away and slides it in once, when made active.</summary>
    static void SlideIn(ui_ObjectMover mover, Vector2 moveVector)
    {
        // Only the vector differs between callers. The 0.25 s time, the linear (0, 0)-(1, 1) curve
        // and the single loop are shared, and isMoveActive is left as the component has it.
        mover.moveVector = moveVector;
        mover.uiMoveTimeInSeconds = 0.25f;
        mover.uiTranslate_Curve = Kit.Curve(0, 0, 1, 1);
        mover.numberOfLoops = 1;
    }
}
