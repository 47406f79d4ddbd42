using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LnTests
{
    static ln_Gameplay_Manager Gm { get { return TestGame.Tagged("GameplayManager").GetComponent<ln_Gameplay_Manager>(); } }
    static bool Shown(string element) { return TestGame.Find("FireButton_" + element).GetComponent<Image>().enabled; }
    static GameObject[] Walls() { return GameObject.FindGameObjectsWithTag("wall").Where(w => w.GetComponent<ln_Wall_Behaviour>().wallStateActive).ToArray(); }
    static GameObject FrontWall() { return Walls().Where(w => w.transform.position.y < -2).OrderBy(w => w.transform.position.x).First(); }
    static bool MissileFlying() { return GameObject.FindGameObjectsWithTag("missile").Any(m => m.GetComponent<ln_Missile_Behaviour>().missileStateActive); }

    static void LevelUp()
    {
        Gm.wallsDestroyedCounter = Gm.wallsDestroyedTargetToTriggerLevelUp;
        TestGame.Do("wait 0.1");
    }

    [Fact]
    public void Start_FirstButtonAppears_WallsDropAndSlide()
    {
        TestGame.Load("ln_GameScene");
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
        Assert.True(wall.transform.position.x < x - 1);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void FireButton_BreaksMatchingWall_ScoresAndRaisesMultiplier()
    {
        TestGame.Load("ln_GameScene");
        TestGame.Do("wait 5");
        GameObject wall = FrontWall();
        TestGame.Do("button FireButton_red");
        Assert.True(MissileFlying());
        Assert.True(TestGame.Find("muzzleflare").GetComponent<SpriteRenderer>().color.a > 0);
        TestGame.Do("wait 1");
        Assert.False(wall.GetComponent<ln_Wall_Behaviour>().wallStateActive);
        // Two walls dropped from one spawner can overlap and break together: x1, then x2.
        int m = Gm.multiplierScore;
        Assert.True(m >= 2);
        Assert.Equal(10 * m * (m - 1) / 2, Gm.gameScore);
        Assert.Equal("10", TestGame.Find("RisingScoreText").GetComponent<Text>().text);
        Assert.True(TestGame.Find("MultiplierSprite").GetComponent<ln_Multiplier_Sprite_Behaviour>().spriteRotateSpeed > 0);
        Assert.Equal(Color.white, TestGame.Find("MultiplierSprite").GetComponent<SpriteRenderer>().color);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void WrongColourMissile_FlashesWall_MultiplierBackToOne()
    {
        TestGame.Load("ln_GameScene");
        TestGame.Do("wait 1.5");
        LevelUp();
        TestGame.Do("wait 3.5");
        Gm.multiplierScore = 4;
        GameObject wall = FrontWall();
        TestGame.Do("button FireButton_" + (wall.name == "red" ? "blue" : "red"));
        for (int i = 0; i < 60 && Gm.multiplierScore == 4; i++) Engine.Step();
        Assert.Equal(1, Gm.multiplierScore);
        Assert.True(wall.GetComponent<ln_Wall_Behaviour>().wallStateActive);
        Assert.True(wall.transform.GetChild(0).GetComponent<SpriteRenderer>().color.a > 0);
        Assert.Equal(0, Gm.gameScore);
    }

    [Fact]
    public void EnoughWallsBroken_LevelUp_NewButton_FasterWalls_Achievements()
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
        for (int i = 0; i < 4; i++) LevelUp();
        Assert.True(Shown("orange"));
        Assert.True(TestGame.Printed("Achievement 10 unlocked"));
        TestGame.Do("wait 3.5");
        Gm.multiplierScore = 29;
        TestGame.Do("button FireButton_" + FrontWall().name, "wait 0.6");
        Assert.Equal(30, Gm.multiplierScore);
        Assert.True(TestGame.Printed("Achievement 11 unlocked"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void WallReachesPlayer_DeathExplosion_HudHides_ResultsGetScore()
    {
        TestGame.Load("ln_GameScene");
        Gm.gameScore = 120;
        for (int i = 0; i < 900 && Gm.gameState != "PlayerIsDead"; i++) Engine.Step();
        Assert.Equal("PlayerIsDead", Gm.gameState);
        Assert.NotNull(TestGame.Tagged("PlayerDeathExplosion"));
        Assert.False(Shown("red"));
        TestGame.Do("wait 3.1");
        Assert.Equal("Results_Scene", TestGame.Scene);
        Assert.Equal(120, PlayerPrefs.GetInt("FinalScore"));
        Assert.Equal(11, PlayerPrefs.GetInt("SelectedGame"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void StartAndContinueButtons_LoadGameAndMenu()
    {
        TestGame.Load("ln_GameScene");
        TestGame.Do("button StartButton");
        Assert.Equal("ln_GameScene", TestGame.Scene);
        Assert.Equal(2, TestGame.Output.ToString().Split("Scene loaded: ln_GameScene").Length - 1);
        TestGame.Do("button ContinueButton");
        Assert.Equal("Menu_Scene", TestGame.Scene);
    }

    [Fact]
    public void ButtonNotYetAppeared_DoesNothing()
    {
        TestGame.Load("ln_GameScene");
        TestGame.Do("wait 1.5");
        TestGame.Find("FireButton_blue").GetComponent<ln_Button_Firing>().FireMissile();
        TestGame.Do("button FireButton_blue");
        Assert.False(MissileFlying());
        Assert.False(TestGame.Find("muzzleflare").GetComponent<ln_MuzzleFlare_Behaviour>().muzzleFlareActive);
        Assert.Empty(Engine.Errors);
    }
}
