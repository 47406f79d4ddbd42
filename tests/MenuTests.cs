/*
 * Works the menu's cassette deck with the mouse at fixed world coordinates: the constants give x y
 * positions for the transport buttons, the tape slot, the lid flap and the two cassettes on the
 * shelf. Deck, Counter and Sound read the tagged managers each time they are used, so they stay
 * valid across scene reloads. InsertTape0 is the usual setup. It opens the lid, drags cassette 0
 * into the slot, and then shuts the lid with a second eject click, because the transport buttons
 * do nothing while the lid is open. PlayerPrefs keys TapePosition0 to TapePosition5 hold each
 * tape's counter between scenes.
 */
using UnityEngine;
using Xunit;

/// <summary>Menu_Scene's jobs: the deck, the cassettes, the loading screen and the two direct loads.</summary>
public class MenuTests
{
    /// <summary>
    /// Each value is an "x y" string passed straight to the "mouse" command.
    /// </summary>
    const string Rewind = "-5.5 -1.5", Play = "-4.5 -1.5", Forward = "-3.5 -1.5", Stop = "-2.5 -1.5", Eject = "-1.5 -1.5";
    const string Slot = "-3.5 1", Flap = "-3.5 2.1", Tape0 = "1.5 3", Tape1 = "3.5 3";

    static menu_Tape_Deck_Manager Deck { get { return TestGame.Tagged("TapeDeckManager").GetComponent<menu_Tape_Deck_Manager>(); } }
    static string Counter { get { return Deck.counter_Object.GetComponent<TextMesh>().text; } }
    static string Sound { get { return TestGame.Tagged("AudioManager").GetComponent<AudioManager>().efxSource.clip.name; } }
    static string Sprite(GameObject g) { return g.GetComponent<SpriteRenderer>().sprite.name; }

    static void Click(string at) { TestGame.Do("mouse " + at, "click 0"); }
    /// <summary>
    /// The drag pauses for a full second at the destination before the button is released.
    /// </summary>
    static void Drag(string from, string to) { TestGame.Do("mouse " + from, "down 0", "wait 0.1", "mouse " + to, "wait 1", "up 0", "wait 0.1"); }
    static void InsertTape0() { Click(Eject); Drag(Tape0, Slot); Click(Eject); }

    [Fact]
    public void Dragging_a_cassette_onto_the_open_deck_snaps_it_in()
    {
        TestGame.Load("Menu_Scene");
        // Tape 0 is given a stored counter of 40, which later appears as "0 4 0 ": one digit per
        // place, each followed by a space.
        PlayerPrefs.SetInt("TapePosition0", 40);
        TestGame.Do("mouse " + Tape1, "down 0", "wait 0.1");
        Assert.Equal("clipCassette_Pickup", Sound);
        // Tape 1 is dropped on the table at (2, -3). It should stay there at z = -1 and write its
        // counter as 0; the -1 default shows whether a value was written at all.
        TestGame.Do("mouse 2 -3", "wait 1", "up 0", "wait 0.1");
        Vector3 dropped = TestGame.Find("Tape1").transform.position;
        Assert.True(System.Math.Abs(dropped.x - 2) < 0.1f && System.Math.Abs(dropped.y + 3) < 0.1f && dropped.z == -1);
        Assert.Equal(0, PlayerPrefs.GetInt("TapePosition1", -1));

        Click(Eject);
        Drag(Tape0, Slot);
        Assert.Equal(TestGame.Find("Tape0"), Deck.tapeObjectInsideDeck);
        // The snapped position is fixed at the slot, with z = 0.3.
        Assert.Equal(new Vector3(-3.5f, 1, 0.3f), TestGame.Find("Tape0").transform.position);
        Assert.Equal("0 4 0 ", Counter);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Eject_only_while_stopped_and_buttons_need_a_tape_and_a_closed_lid()
    {
        TestGame.Load("Menu_Scene");
        // Play with no tape and the lid shut leaves the deck stopped.
        Click(Play);
        Assert.Equal(menu_Tape_Deck_Manager.CurrentTapeAction.stop, Deck.currentTapeAction);
        Click(Eject);
        Assert.Equal("flap_Open", Sprite(Deck.button_Flap_Object));
        Drag(Tape0, Slot);
        // With the lid open, Play and Forward are both ignored.
        Click(Play);
        Click(Forward);
        Assert.Equal(menu_Tape_Deck_Manager.CurrentTapeAction.stop, Deck.currentTapeAction);

        Click(Flap);
        Assert.False(Deck.isDeckOpen);
        Assert.Equal("clipDeck_CloseLid", Sound);
        // Once the deck is playing, Eject is ignored and the lid stays shut.
        Click(Play);
        Click(Eject);
        Assert.False(Deck.isDeckOpen);
        Assert.Equal(menu_Tape_Deck_Manager.CurrentTapeAction.play, Deck.currentTapeAction);
    }

    [Fact]
    public void Play_rewind_forward_stop_and_the_counter_limits()
    {
        TestGame.Load("Menu_Scene");
        PlayerPrefs.SetInt("TapePosition0", 250);
        InsertTape0();
        // Forward from 250 stops by itself at 256, which is the top of the counter, and releases
        // its button.
        Click(Forward);
        TestGame.Do("wait 0.5");
        Assert.Equal("2 5 6 ", Counter);
        Assert.Equal(menu_Tape_Deck_Manager.CurrentTapeAction.stop, Deck.currentTapeAction);
        Assert.Equal("button_Unpressed", Sprite(Deck.button_Forward_Object));

        // Rewinding for one second takes the counter from 256 to 236; playing for 3 s then
        // advances it by 3, to 239.
        Click(Rewind);
        TestGame.Do("wait 1");
        Assert.Equal(236, Deck.counter_Value);
        Click(Play);
        TestGame.Do("wait 3");
        Assert.Equal("2 3 9 ", Counter);
        Click(Stop);
        Assert.Equal("button_Unpressed", Sprite(Deck.button_Play_Object));
        Assert.Equal(menu_Tape_Deck_Manager.CurrentTapeAction.stop, Deck.currentTapeAction);

        // Starting from 10, rewind stops at 0 instead of going below it.
        Deck.counter_Value = 10;
        Click(Rewind);
        TestGame.Do("wait 1");
        Assert.Equal(0, Deck.counter_Value);
        Assert.Equal(menu_Tape_Deck_Manager.CurrentTapeAction.stop, Deck.currentTapeAction);
    }

    /// <summary>
    /// Plays cassette 0 long enough to hit a mark that starts the loading screen; both tests below
    /// rely on that.
    /// </summary>
    static void PlayToFirstMark()
    {
        TestGame.Load("Menu_Scene");
        InsertTape0();
        Click(Play);
        TestGame.Do("wait 5.5");
        Assert.True(Deck.tapeStartedLoading);
    }

    [Fact]
    public void Play_on_a_mark_loads_the_game_and_saves_every_tape()
    {
        PlayToFirstMark();
        // The loading line's sprite is named after the scene that will be loaded.
        Assert.Equal("Ven_GameScene", Deck.loadingScreenObject.GetComponent<menu_LoadingScreen>().loadingline_ParentObject.GetComponent<UnityEngine.UI.Image>().sprite.name);
        // Frames are stepped until the scene changes, with a cap of 300.
        for (int frames = 0; TestGame.Scene == "Menu_Scene" && frames < 300; frames++) Engine.Step();
        Assert.Equal("Ven_GameScene", TestGame.Scene);
        // Loading saves every tape: tape 0 at 7, and tapes 1 to 5 at 0 rather than the -1 default.
        Assert.Equal(7, PlayerPrefs.GetInt("TapePosition0"));
        for (int id = 1; id < 6; id++) Assert.Equal(0, PlayerPrefs.GetInt("TapePosition" + id, -1));

        TestGame.Do("scene Menu_Scene", "wait 0.1");
        // Back in the menu, tape 0 restores its counter of 7, and its first ribbon is drawn scaled
        // below 0.8.
        Assert.Equal(7, TestGame.Find("Tape0").GetComponent<menu_Tape_Movement>().tapeCounterPosition_Current);
        Assert.True(TestGame.Find("Tape0").GetComponent<menu_Tape_Movement>().tapeRibbons[0].transform.localScale.x < 0.8f);
    }

    [Fact]
    public void The_skip_button_loads_at_once()
    {
        PlayToFirstMark();
        TestGame.Do("button SkipButton");
        Assert.Equal("Ven_GameScene", TestGame.Scene);
    }

    [Fact]
    public void The_instant_load_sprite_and_the_level_loader_button_load_their_scenes_and_an_achievement_is_logged_once()
    {
        TestGame.Load("Menu_Scene");
        // The sprite at (-5.5, 4) loads TA_GameScene; it is clicked on two separate visits, yet
        // each achievement line must appear only once.
        Click("-5.5 4");
        TestGame.Do("wait 0.1", "scene Menu_Scene");
        Click("-5.5 4");
        TestGame.Do("wait 0.1");
        Assert.Equal("TA_GameScene", TestGame.Scene);
        Assert.Single(TestGame.Output.ToString().Split('\n'), line => line.Contains("Achievement 31 unlocked"));
        Assert.Single(TestGame.Output.ToString().Split('\n'), line => line.Contains("Achievement 0 unlocked"));
        TestGame.Do("scene Menu_Scene", "button LevelLoaderButton");
        Assert.Equal("Arc_GameScene", TestGame.Scene);
    }

    [Fact]
    public void A_tape_dropped_back_into_the_open_deck_keeps_its_counter_and_one_taken_out_no_longer_follows_it()
    {
        TestGame.Load("Menu_Scene");
        InsertTape0();
        Click(Forward);
        TestGame.Do("wait 0.5");
        Click(Stop);
        Click(Eject);
        // Picking up the inserted tape and dropping it on the slot again keeps it in the deck with
        // its counter of 10.
        Drag(Slot, Slot);
        Assert.Equal(TestGame.Find("Tape0"), Deck.tapeObjectInsideDeck);
        Assert.Equal("0 1 0 ", Counter);
        // Tape 0 is moved to the table and tape 1 is wound forward instead; tape 0 must still read
        // 10 afterwards.
        Drag(Slot, "2 -3");
        Drag(Tape1, Slot);
        Click(Eject);
        Click(Forward);
        TestGame.Do("wait 1", "mouse 2 -3", "down 0", "wait 0.1");
        Assert.True(TestGame.Find("Tape0").GetComponent<menu_Tape_Movement>().isTapeBeingHeld);
        TestGame.Do("up 0", "wait 0.1");
        Assert.Equal(10, TestGame.Find("Tape0").GetComponent<menu_Tape_Movement>().tapeCounterPosition_Current);
    }
}
