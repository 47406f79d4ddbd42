/*
 * Drives Ven_GameScene with typed host commands and checks the defender's turning and firing, the
 * charge bar, attacker waves, scoring and the end of the game. ActiveAttackers reads pooled
 * attackers by tag and keeps those with isAttackerActive set. Each test loads the scene itself;
 * one shortens the spawn timer to 1 second and another pulls the spawn radius in to 3 so that a
 * wave reaches the defender within a bounded number of steps.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class VenTests
{
    /// <summary>
    /// Read each time from the Managers object of whichever scene is loaded.
    /// </summary>
    static Ven_Gameplay_Manager Game { get { return TestGame.Tagged("Managers").GetComponent<Ven_Gameplay_Manager>(); } }

    static Ven_Attacker_Behaviour[] ActiveAttackers()
    {
        return GameObject.FindGameObjectsWithTag("Attacker").Select(a => a.GetComponent<Ven_Attacker_Behaviour>()).Where(a => a.isAttackerActive).ToArray();
    }

    [Fact]
    public void Holding_left_or_right_turns_the_defender()
    {
        TestGame.Load("Ven_GameScene");
        Transform defender = TestGame.Tagged("Defender").transform;
        // eulerAngles.z reads in 0 to 360, so half a second of right must show 200 to 350, and a
        // second of left then 10 to 180.
        TestGame.Do("hold right", "wait 0.5", "release right");
        float right = defender.eulerAngles.z;
        Assert.InRange(right, 200f, 350f);
        TestGame.Do("hold left", "wait 1", "release left");
        Assert.InRange(defender.eulerAngles.z, 10f, 180f);
    }

    [Fact]
    public void Ctrl_fires_along_the_facing_and_overcharge_locks_firing()
    {
        TestGame.Load("Ven_GameScene");
        Image bar = TestGame.Find("ChargeBar").GetComponent<Image>();
        // One tap must fire a single bullet straight up the y axis, x within 0.01 of 0, and fill
        // the bar to 0.03.
        TestGame.Do("tap left ctrl", "wait 0.1");
        Vector3 shot = GameObject.FindGameObjectsWithTag("defenderBullet").Single(b => b.GetComponent<Ven_Defender_Bullet_Behaviour>().isDefenderBulletActive).transform.position;
        Assert.True(shot.y > 1f && System.Math.Abs(shot.x) < 0.01f);
        Assert.Equal(0.03f, bar.fillAmount, 3);

        // Up to 40 taps, stopping as soon as canPlayerFire turns false.
        for (int i = 0; i < 40 && Game.canPlayerFire; i++) TestGame.Do("tap left ctrl");
        Assert.False(Game.canPlayerFire);
        // Once locked above 90, a further tap adds nothing: 0.3 seconds later the value is one
        // lower and the fill is value / 100, so 92 shows 0.92.
        int locked = Game.chargeBar_Value;
        Assert.True(locked > 90);
        TestGame.Do("tap left ctrl", "wait 0.3");
        Assert.Equal(locked - 1, Game.chargeBar_Value);
        Assert.Equal(Game.chargeBar_Value / 100f, bar.fillAmount, 3);
        // Two seconds on, firing must be allowed again.
        TestGame.Do("wait 2");
        Assert.True(Game.canPlayerFire);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Waves_arrive_on_the_timer_and_on_y_and_head_for_the_centre()
    {
        TestGame.Load("Ven_GameScene");
        // With a 1 second spawn reset, nothing is active at 0.9 seconds and nine attackers are at
        // 1.1.
        TestGame.Tagged("Managers").GetComponent<Ven_Attacker_Manager>().attacker_SpawnTimer_Reset = 1f;
        TestGame.Do("wait 0.9");
        Assert.Empty(ActiveAttackers());
        TestGame.Do("wait 0.2");
        Ven_Attacker_Behaviour[] wave = ActiveAttackers();
        Assert.Equal(9, wave.Length);
        // Each angle atan2(y,x) is rounded to the nearest 45 degrees and wrapped to 0..7 by adding
        // 8 then taking mod 8; an attacker at (-1,-1) gives -135 degrees, -3, then lane 5.
        int[] lanes = wave.Select(a => ((int)System.Math.Round(System.Math.Atan2(a.transform.position.y, a.transform.position.x) / (System.Math.PI / 4)) + 8) % 8).Distinct().ToArray();
        Assert.Equal(3, lanes.Length);
        // Three distinct lanes, two of which have their next lane present too, are three
        // neighbours in a row: 4, 5, 6 or, wrapping, 7, 0, 1.
        Assert.Equal(2, lanes.Count(l => lanes.Contains((l + 1) % 8)));
        // The first attacker must be over 0.5 nearer the origin half a second later.
        float before = wave[0].transform.position.magnitude;
        TestGame.Do("wait 0.5");
        Assert.True(wave[0].transform.position.magnitude < before - 0.5f);
        // tap y sends a second wave at once, making 18 active.
        TestGame.Do("tap y");
        Assert.Equal(18, ActiveAttackers().Length);
    }

    [Fact]
    public void A_bullet_on_an_attacker_scores_explodes_and_shakes_the_UI()
    {
        TestGame.Load("Ven_GameScene");
        TestGame.Do("tap y");
        Ven_Attacker_Behaviour target = ActiveAttackers().OrderBy(a => a.transform.position.magnitude).First();
        // LookRotation with forward along z and up toward the nearest attacker turns the
        // defender's up axis onto it, the direction a shot leaves.
        TestGame.Tagged("Defender").transform.rotation = Quaternion.LookRotation(Vector3.forward, target.transform.position);
        TestGame.Do("tap left ctrl", "wait 0.5");
        Assert.False(target.isAttackerActive);
        // A hit attacker is deactivated and parked at x -105, and every bullet is idle again.
        Assert.Equal(-105f, target.transform.position.x);
        Assert.All(GameObject.FindGameObjectsWithTag("defenderBullet"), b => Assert.False(b.GetComponent<Ven_Defender_Bullet_Behaviour>().isDefenderBulletActive));
        Assert.Equal(10, Game.gameScore);
        Assert.NotNull(TestGame.Find("AttackerExplosion(Clone)"));
        // UI_Top and UI_Bottom must be off (0,270) and (0,-270) right after the hit.
        Assert.NotEqual(new Vector2(0, 270), TestGame.Find("UI_Top").GetComponent<RectTransform>().anchoredPosition);
        Assert.NotEqual(new Vector2(0, -270), TestGame.Find("UI_Bottom").GetComponent<RectTransform>().anchoredPosition);
        TestGame.Do("wait 0.5");
        Assert.Equal("10", TestGame.Find("ScoreText").GetComponent<Text>().text);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void An_attacker_on_the_defender_ends_the_game_in_the_results()
    {
        TestGame.Load("Ven_GameScene");
        TestGame.Tagged("Managers").GetComponent<Ven_Attacker_Manager>().attacker_SpawnRadius = 3f;
        TestGame.Do("tap y");
        // Engine.Step advances the game one step at a time, 150 at most, until the Defender tag
        // finds nothing.
        for (int i = 0; i < 150 && TestGame.Tagged("Defender") != null; i++) Engine.Step();
        Assert.Null(TestGame.Tagged("Defender"));
        Assert.NotNull(TestGame.Find("PlanetExplosion(Clone)"));
        Assert.False(Game.isPlayerAlive);
        // The score is set to 30 after death, and the saved FinalScore must still be 30.
        Game.gameScore = 30;
        // 1.9 seconds on the game scene is still active; by 2.1 the results follow with
        // SelectedGame 2, FinalScore 30 and FinalTime 1.
        TestGame.Do("wait 1.9");
        Assert.Equal("Ven_GameScene", TestGame.Scene);
        TestGame.Do("wait 0.2");
        Assert.Equal("Results_Scene", TestGame.Scene);
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedGame"));
        Assert.Equal(30, PlayerPrefs.GetInt("FinalScore"));
        Assert.Equal(1, PlayerPrefs.GetInt("FinalTime"));
        Assert.Empty(Engine.Errors);
    }
}
