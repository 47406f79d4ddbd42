/*
 * Checks Results_Scene in two ways: reached through a game's end-game call, or loaded directly
 * after PlayerPrefs are set by hand. SelectedGame picks the game's title, icon and reload target,
 * FinalScore is the score to show, and Record_ plus the scene name holds the best score.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Results_Scene's jobs: showing a finished game's results and record, and leaving the scene.</summary>
public class ResultsTests
{
    static string Text(string name) { return TestGame.Find(name).GetComponent<Text>().text; }

    [Fact]
    public void A_game_end_shows_the_results_and_keeps_the_record()
    {
        TestGame.Load("ln_GameScene");
        // The call passes a score of 250 and a time of 30, as the analytics line below confirms.
        TestGame.Tagged("GameplayManager").GetComponent<endGame_Actions>().Trigger_EndGame_Actions(250, 30);
        TestGame.Do("wait 0.5");
        Assert.Equal("Results_Scene", TestGame.Scene);
        Assert.Equal("ln_GameScene", Text("Title"));
        Assert.Equal("ln_GameScene", TestGame.Find("Icon").GetComponent<Image>().sprite.name);
        // The score text counts up: at 0.5 s it has not reached 250, and 1.6 s later it has. The
        // record shows 250 straight away.
        Assert.NotEqual("250", Text("Score"));
        Assert.Equal("250", Text("Record"));
        TestGame.Do("wait 1.6");
        Assert.Equal("250", Text("Score"));
        Assert.True(TestGame.Printed("Analytics event: gameResults sceneID=11, score=250, time=30"));
        Assert.True(TestGame.Printed("Achievement 3 unlocked"));

        // A lower score after a restart keeps the saved record.
        PlayerPrefs.SetInt("FinalScore", 100);
        // Reloading the scene makes it read the lower FinalScore again, and the record and its
        // saved key must stay at 250.
        TestGame.Do("scene Results_Scene", "wait 0.1");
        Assert.Equal("250", Text("Record"));
        Assert.Equal(250, PlayerPrefs.GetInt("Record_ln_GameScene"));
    }

    [Fact]
    public void Reload_back_and_the_record_flashing()
    {
        TestGame.Load("Results_Scene");
        // Game 12 with a score of 40: the record text blinks, so its enabled flag changes within
        // 0.25 s.
        PlayerPrefs.SetInt("SelectedGame", 12);
        PlayerPrefs.SetInt("FinalScore", 40);
        TestGame.Do("wait 2.6");
        Text record = TestGame.Find("Record").GetComponent<Text>();
        bool before = record.enabled;
        TestGame.Do("wait 0.25");
        Assert.NotEqual(before, record.enabled);
        TestGame.Do("button BackButton");
        Assert.Equal("Menu_Scene", TestGame.Scene);

        // With a score of 10 the record text stays enabled and does not flash.
        PlayerPrefs.SetInt("FinalScore", 10);
        TestGame.Do("scene Results_Scene", "wait 2.5");
        record = TestGame.Find("Record").GetComponent<Text>();
        TestGame.Do("wait 0.25");
        Assert.True(record.enabled);
        Assert.False(record.GetComponent<simpleFlashingText>().isFlashingTextActive);
        TestGame.Do("button ReloadButton");
        // Reload opens the scene of SelectedGame 12, which is obl_GameScene.
        Assert.Equal("obl_GameScene", TestGame.Scene);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void A_randomised_icon_spin_stays_within_its_percentage_of_the_set_speed()
    {
        TestGame.Load("Results_Scene");
        simpleRotation spin = TestGame.Find("Icon").GetComponent<simpleRotation>();
        spin.isSpeedRandomised = true;
        spin.speedRandomisationPercentage = 20;
        // The spin varies between 8 and 12 degrees a second clockwise, so after 1 s z is between
        // 360 − 12 and 360 − 8.
        TestGame.Do("wait 1");
        // 10 degrees a second, clockwise, varied by up to 20%.
        Assert.InRange(spin.transform.rotation.eulerAngles.z, 348f, 352f);
    }
}
