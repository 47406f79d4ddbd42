/*
 * Drives ln_GameScene with scripted waits, button presses and single frame steps, then checks the
 * gameplay manager, the walls, the missiles and the HUD. The helpers look objects up again on each
 * call, so they follow the scene that is loaded at that moment. FrontWall takes the active walls
 * that have dropped below y = -2 and returns the one with the smallest x. The first test shows
 * that walls slide toward lower x, so that wall is the one furthest along. LevelUp fakes progress
 * by filling the destroyed-wall counter, and most tests call it to get a second colour.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LnTests
{
    /// <summary>
    /// The manager is found by tag on each access, so it is never a reference left over from a
    /// scene that has since been reloaded.
    /// </summary>
    static ln_Gameplay_Manager Gm { get { return TestGame.Tagged("GameplayManager").GetComponent<ln_Gameplay_Manager>(); } }
    /// <summary>
    /// A fire button counts as shown when its Image component is enabled, not when its GameObject
    /// is active.
    /// </summary>
    static bool Shown(string element) { return TestGame.Find("FireButton_" + element).GetComponent<Image>().enabled; }
    static GameObject[] Walls() { return GameObject.FindGameObjectsWithTag("wall").Where(w => w.GetComponent<ln_Wall_Behaviour>().wallStateActive).ToArray(); }
    /// <summary>
    /// First throws if no active wall has dropped below y = -2 yet, so each caller waits several
    /// seconds before using it.
    /// </summary>
    static GameObject FrontWall() { return Walls().Where(w => w.transform.position.y < -2).OrderBy(w => w.transform.position.x).First(); }
    static bool MissileFlying() { return GameObject.FindGameObjectsWithTag("missile").Any(m => m.GetComponent<ln_Missile_Behaviour>().missileStateActive); }

    static void LevelUp()
    {
        // Making the counter equal to its target is what starts a level-up; the short wait gives
        // the manager a frame to act on it.
        Gm.wallsDestroyedCounter = Gm.wallsDestroyedTargetToTriggerLevelUp;
        TestGame.Do("wait 0.1");
    }

    [Fact]
    public void Start_first_button_appears_and_walls_drop_and_slide()
    {
        TestGame.Load("ln_GameScene");
        // At 0.5 s the red button is still hidden; by 1.5 s it has appeared, and blue is still
        // hidden at level 1.
        TestGame.Do("wait 0.5");
        Assert.False(Shown("red"));
        TestGame.Do("wait 1");
        Assert.True(Shown("red"));
        Assert.False(Shown("blue"));
        TestGame.Do("wait 3.5");
        GameObject wall = FrontWall();
        float x = wall.transform.position.x;
        TestGame.Do("wait 1");
        Assert.True(Walls().Length >= 2);
        // The front wall must move more than one unit toward lower x in one second.
        Assert.True(wall.transform.position.x < x - 1);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void A_fire_button_breaks_the_matching_wall_scores_and_raises_the_multiplier()
    {
        TestGame.Load("ln_GameScene");
        TestGame.Do("wait 5");
        GameObject wall = FrontWall();
        // Only red is offered at level 1, so the front wall is expected to be red and to break to
        // this missile.
        TestGame.Do("button FireButton_red");
        Assert.True(MissileFlying());
        Assert.True(TestGame.Find("muzzleflare").GetComponent<SpriteRenderer>().color.a > 0);
        TestGame.Do("wait 1");
        Assert.False(wall.GetComponent<ln_Wall_Behaviour>().wallStateActive);
        // Two walls dropped from one spawner can overlap and break together: x1, then x2.
        int m = Gm.multiplierScore;
        // Each break adds 10 times the current multiplier and then raises it by one, so the score
        // is 10 × (1 + … + (m − 1)); for example m = 3 after two breaks gives 10 + 20 = 30 =
        // 10·3·2/2.
        Assert.True(m >= 2);
        Assert.Equal(10 * m * (m - 1) / 2, Gm.gameScore);
        // The rising text shows only the points of the first break, which is 10 at a multiplier of
        // 1.
        Assert.Equal("10", TestGame.Find("RisingScoreText").GetComponent<Text>().text);
        Assert.True(TestGame.Find("MultiplierSprite").GetComponent<ln_Multiplier_Sprite_Behaviour>().spriteRotateSpeed > 0);
        Assert.Equal(Color.white, TestGame.Find("MultiplierSprite").GetComponent<SpriteRenderer>().color);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void A_wrong_colour_missile_flashes_the_wall_and_the_multiplier_drops_to_one()
    {
        TestGame.Load("ln_GameScene");
        TestGame.Do("wait 1.5");
        // Level 2 adds blue, which gives a second colour to fire at the wrong wall; the multiplier
        // is set to 4 so that a reset to 1 can be seen.
        LevelUp();
        TestGame.Do("wait 3.5");
        Gm.multiplierScore = 4;
        GameObject wall = FrontWall();
        TestGame.Do("button FireButton_" + (wall.name == "red" ? "blue" : "red"));
        // The loop stops as soon as the multiplier changes, and after at most 60 frames, so a
        // missile that never lands cannot stall the test.
        for (int i = 0; i < 60 && Gm.multiplierScore == 4; i++) Engine.Step();
        Assert.Equal(1, Gm.multiplierScore);
        Assert.True(wall.GetComponent<ln_Wall_Behaviour>().wallStateActive);
        // The wall survives, and its first child's sprite becomes visible as the flash.
        Assert.True(wall.transform.GetChild(0).GetComponent<SpriteRenderer>().color.a > 0);
        Assert.Equal(0, Gm.gameScore);
    }

    [Fact]
    public void Enough_walls_broken_level_up_with_a_new_button_and_faster_walls()
    {
        TestGame.Load("ln_GameScene");
        TestGame.Do("wait 1.5");
        float speed = Gm.wallMoveSpeedCurrent;
        LevelUp();
        Assert.Equal(2, Gm.gameLevel);
        Assert.Equal(10, Gm.wallsDestroyedTargetToTriggerLevelUp);
        Assert.True(Shown("blue"));
        Assert.False(Shown("green"));
        Assert.True(Gm.wallMoveSpeedCurrent > speed);
        // Four more level-ups reach level 6, which should show the orange button and log
        // achievement 10.
        for (int i = 0; i < 4; i++) LevelUp();
        Assert.True(Shown("orange"));
        Assert.True(TestGame.Printed("Achievement 10 unlocked"));
        TestGame.Do("wait 3.5");
        // At 29, one correct break raises the multiplier to 30, and that is expected to report
        // achievement 11.
        Gm.multiplierScore = 29;
        TestGame.Do("button FireButton_" + FrontWall().name, "wait 0.6");
        Assert.Equal(30, Gm.multiplierScore);
        Assert.True(TestGame.Printed("Achievement 11 unlocked"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void A_wall_reaching_the_player_explodes_it_hides_the_HUD_and_results_get_the_score()
    {
        TestGame.Load("ln_GameScene");
        Gm.gameScore = 120;
        // With no input, a wall eventually reaches the player; the 900-frame cap ends the loop if
        // that never happens.
        for (int i = 0; i < 900 && Gm.gameState != "PlayerIsDead"; i++) Engine.Step();
        Assert.Equal("PlayerIsDead", Gm.gameState);
        Assert.NotNull(TestGame.Tagged("PlayerDeathExplosion"));
        Assert.False(Shown("red"));
        TestGame.Do("wait 3.1");
        Assert.Equal("Results_Scene", TestGame.Scene);
        // Results_Scene gets the score set before death and this game's id, 11.
        Assert.Equal(120, PlayerPrefs.GetInt("FinalScore"));
        Assert.Equal(11, PlayerPrefs.GetInt("SelectedGame"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Start_and_continue_buttons_load_the_game_and_the_menu()
    {
        TestGame.Load("ln_GameScene");
        TestGame.Do("button StartButton");
        Assert.Equal("ln_GameScene", TestGame.Scene);
        // Splitting the output on the load message gives one more piece than there are matches, so
        // 2 means one reload after the first load.
        Assert.Equal(2, TestGame.Output.ToString().Split("Scene loaded: ln_GameScene").Length - 1);
        TestGame.Do("button ContinueButton");
        Assert.Equal("Menu_Scene", TestGame.Scene);
    }

    [Fact]
    public void A_button_not_yet_appeared_does_nothing()
    {
        TestGame.Load("ln_GameScene");
        TestGame.Do("wait 1.5");
        // Blue has not appeared at 1.5 s, so its button must neither launch a missile nor start
        // the muzzle flare.
        TestGame.Do("button FireButton_blue");
        Assert.False(MissileFlying());
        Assert.False(TestGame.Find("muzzleflare").GetComponent<ln_MuzzleFlare_Behaviour>().muzzleFlareActive);
        Assert.Empty(Engine.Errors);
    }
}
