/*
 * Tests the Jam scene. A view blocker hides the room on a timer, one item at a time shows and
 * scores when clicked, and the threat level rises through spectreArray until the last spectre ends
 * the game. The helpers count an item as shown only when both its sprite and its collider are
 * enabled. They step the engine frame by frame, with caps of 600 and 3600 steps, so a game that
 * never shows an item or reaches the threat level still ends the loop.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JamTests
{
    static Jam_Gameplay_Manager Game { get { return TestGame.Tagged("Managers").GetComponent<Jam_Gameplay_Manager>(); } }
    static Jam_Room_Manager Room { get { return TestGame.Tagged("Managers").GetComponent<Jam_Room_Manager>(); } }
    static AudioSource Efx { get { return TestGame.Tagged("AudioManager").GetComponent<AudioManager>().efxSource; } }
    static bool Shown(GameObject g) { return g.GetComponent<SpriteRenderer>().enabled; }
    static GameObject[] ShownItems() { return Room.roomItemArray.Where(i => Shown(i) && i.GetComponent<BoxCollider2D>().enabled).ToArray(); }

    static void Click(float x, float y)
    {
        TestGame.Do(string.Format(CultureInfo.InvariantCulture, "mouse {0} {1}", x, y), "click 0");
    }

    static GameObject WaitForItem()
    {
        // If no item shows within 600 frames, indexing the empty array throws and the test fails.
        for (int i = 0; i < 600 && ShownItems().Length == 0; i++) Engine.Step();
        return ShownItems()[0];
    }

    static void WaitForThreat(int level)
    {
        for (int i = 0; i < 3600 && Game.threatLevel < level; i++) Engine.Step();
    }

    [Fact]
    public void The_blocker_lifts_and_falls_on_its_timers()
    {
        TestGame.Load("Jam_GameScene");
        // The blocker covers the room at load, lifts by 1.6 s with one item showing, falls again
        // by 2.6 s with no item shown, and lifts with a new item by 4.2 s.
        Assert.True(Shown(Room.viewBlockerObject));
        TestGame.Do("wait 1.6");
        Assert.False(Shown(Room.viewBlockerObject));
        Assert.Single(ShownItems());
        TestGame.Do("wait 1");
        Assert.True(Shown(Room.viewBlockerObject));
        Assert.Empty(ShownItems());
        TestGame.Do("wait 1.6");
        Assert.Single(ShownItems());
    }

    [Fact]
    public void Clicking_the_visible_item_scores()
    {
        TestGame.Load("Jam_GameScene");
        TestGame.Do("wait 0.5");
        Click(0f, 0f);
        GameObject item = WaitForItem();
        // A click at (0, -3.5), away from the item, scores nothing. A click on the item scores 1,
        // leaves an effect clone and hides the item.
        Click(0f, -3.5f);
        Assert.Equal(0, Game.gameScore);
        Click(item.transform.position.x, item.transform.position.y);
        Assert.Equal("1", TestGame.Find("Score").GetComponent<Text>().text);
        Assert.NotNull(TestGame.Find("itemEffect(Clone)"));
        Assert.Empty(ShownItems());
        // Achievement 35 must not print before the fifth item is clicked.
        for (int i = 2; i <= 5; i++)
        {
            Assert.False(TestGame.Printed("Achievement 35 unlocked"));
            item = WaitForItem();
            Click(item.transform.position.x, item.transform.position.y);
        }
        Assert.Equal(5, Game.gameScore);
        Assert.True(TestGame.Printed("Achievement 35 unlocked"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void A_miss_brings_the_next_spectre_with_a_louder_sound()
    {
        TestGame.Load("Jam_GameScene");
        WaitForThreat(1);
        // Threat 1 shows spectre 1 and plays the game-over clip on the effects source while the
        // shock line and panel fade in. Threat 2 shows spectre 2 at a higher volume and hides
        // spectre 0.
        Assert.True(Shown(Room.spectreArray[1]));
        Assert.Same(TestGame.Tagged("AudioManager").GetComponent<Jam_AudioList>().clipGameOver, Efx.clip);
        float volume = Efx.volume;
        TestGame.Do("wait 0.2");
        Assert.True(Room.shocklineArray[0].GetComponent<SpriteRenderer>().color.a > 0.5f);
        Assert.True(Room.shockPanel.GetComponent<SpriteRenderer>().color.a > 0.1f);
        WaitForThreat(2);
        Assert.True(Shown(Room.spectreArray[2]));
        Assert.True(Efx.volume > volume);
        Assert.False(Shown(Room.spectreArray[0]));
    }

    [Fact]
    public void The_last_spectre_ends_the_game()
    {
        TestGame.Load("Jam_GameScene");
        // Steps up to 36000 frames until isPlayerAlive turns false.
        for (int i = 0; i < 36000 && Game.isPlayerAlive; i++) Engine.Step();
        Assert.True(Shown(Room.spectreArray[3]));
        TestGame.Do("wait 1");
        // The fade panel passes half alpha within 1 s while the scene stays the same; by 2.05 s
        // the results scene opens with FinalScore 0 and FinalTime 9.
        Assert.True(Room.fadePanel.GetComponent<SpriteRenderer>().color.a > 0.5f);
        Assert.Equal("Jam_GameScene", TestGame.Scene);
        TestGame.Do("wait 1.05");
        Assert.Equal("Results_Scene", TestGame.Scene);
        Assert.Equal(0, PlayerPrefs.GetInt("FinalScore"));
        Assert.Equal(9, PlayerPrefs.GetInt("FinalTime"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void The_clock_ticks_on_its_interval()
    {
        TestGame.Load("Jam_GameScene");
        AudioClip tick = TestGame.Tagged("AudioManager").GetComponent<Jam_AudioList>().clipTicking;
        TestGame.Do("wait 0.95");
        // No clip has played by 0.95 s, and the tick has played by 1.05 s; after the clip is
        // cleared, it is set again a second later.
        Assert.Null(Efx.clip);
        TestGame.Do("wait 0.1");
        Assert.Same(tick, Efx.clip);
        Efx.clip = null;
        TestGame.Do("wait 1");
        Assert.Same(tick, Efx.clip);
    }
}
