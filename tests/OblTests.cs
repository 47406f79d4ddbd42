/*
 * Plays obl_GameScene with held arrow keys and hand-spawned prefabs. It checks the player's orbit,
 * the score, the debris manager's spawns, the edge achievements and the death sequence. Radius and
 * Angle measure the player from the world origin, so the tests treat the orbit as centred on (0,
 * 0). Named collects every scene object with an exact name, such as a prefab clone. Game and Ring
 * are two components on the same tagged Managers object.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>obl_GameScene's jobs: the orbit, the score, the ring's debris and bonuses, the edge achievements, death and reload.</summary>
public class OblTests
{
    static GameObject Player { get { return TestGame.Tagged("Player"); } }
    static obl_Gameplay_Manager Game { get { return TestGame.Tagged("Managers").GetComponent<obl_Gameplay_Manager>(); } }
    static obl_Debris_Manager Ring { get { return TestGame.Tagged("Managers").GetComponent<obl_Debris_Manager>(); } }
    static float Radius(GameObject g) { Vector3 p = g.transform.position; return (float)Math.Sqrt(p.x * p.x + p.y * p.y); }
    /// <summary>
    /// Atan2 gives degrees in the range -180 to 180, so a difference taken across that boundary
    /// would jump by 360.
    /// </summary>
    static double Angle() { Vector3 p = Player.transform.position; return Math.Atan2(p.y, p.x) * 180 / Math.PI; }
    static GameObject[] Named(string name) { return Engine.SceneObjects.Where(g => g.name == name).ToArray(); }

    [Fact]
    public void The_orbit_speeds_up_and_arrows_change_the_radius_within_limits()
    {
        TestGame.Load("obl_GameScene");
        // Holding left moves the player inward; the angle is sampled one second apart.
        TestGame.Do("hold left", "wait 0.1");
        double a0 = Angle();
        TestGame.Do("wait 1");
        double a1 = Angle();
        TestGame.Do("wait 1");
        double a2 = Angle();
        // The first second sweeps more than 29 degrees and the next sweeps more still, which shows
        // the orbit speeding up.
        Assert.True(a1 - a0 > 29 && a2 - a1 > a1 - a0, (a1 - a0) + " then " + (a2 - a1) + " degrees a second");
        // Radius 2 is the inner limit: a further second of holding left leaves it unchanged.
        Assert.Equal(2f, Radius(Player), 2);
        TestGame.Do("wait 1");
        Assert.Equal(2f, Radius(Player), 2);
        // Two seconds of holding right reach the outer limit of 6, where radius_Ratio reads 1.
        TestGame.Do("release left", "hold right", "wait 2");
        Assert.Equal(6f, Radius(Player), 2);
        Assert.Equal(1f, Player.GetComponent<obl_Player_Movement>().radius_Ratio);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void The_score_ticks_faster_closer_in()
    {
        TestGame.Load("obl_GameScene");
        TestGame.Do("hold left", "wait 4");
        int inner = Game.gameScore_Current;
        TestGame.Do("release left");
        // Reloading resets the score, so the two 4 s runs are compared from the same start.
        TestGame.Load("obl_GameScene");
        TestGame.Do("hold right", "wait 4");
        int outer = Game.gameScore_Current;
        Assert.True(inner >= 2 * outer && outer >= 3, inner + " points close in, " + outer + " far out");
        Assert.Equal(outer.ToString(), Game.scoreTextObject.GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void Debris_and_bonuses_appear_on_the_ring_faster_over_time()
    {
        TestGame.Load("obl_GameScene");
        // The difficulty ramp is shortened to 6 s, so the spawn gap visibly shrinks within the
        // test.
        Ring.timeToScaleThroughDifficulty_Max = 6f;
        TestGame.Do("hold left", "wait 3.1");
        Assert.Single(Named("Debris(Clone)"));
        Assert.NotEmpty(Named("Bonus(Clone)"));
        // All spawns sit on the radius-4 ring, to three decimal places.
        Assert.All(Named("Debris(Clone)").Concat(Named("Bonus(Clone)")), g => Assert.Equal(4f, Radius(g), 3));
        float firstGap = Ring.debrisSpawnTimer_Reset;
        TestGame.Do("wait 6");
        Assert.True(Ring.debrisSpawnTimer_Reset < firstGap && Named("Debris(Clone)").Length > 4);
        GameObject[] puffs = Named("exhaust(Clone)");
        // Exhaust puffs must exist and stay within 2 units of the player.
        Assert.True(puffs.Length > 1 && puffs.All(p => Vector3.Distance(p.transform.position, Player.transform.position) < 2f));
    }

    [Fact]
    public void A_bonus_adds_its_value_with_an_effect_and_achievement_1()
    {
        TestGame.Load("obl_GameScene");
        TestGame.Do("wait 0.5");
        int before = Game.gameScore_Current;
        // A bonus spawned on the player's position is collected at once.
        UnityEngine.Object.Instantiate(Ring.bonusPrefab, Player.transform.position, Quaternion.identity);
        TestGame.Do("wait 0.1");
        Assert.Equal(before + 10, Game.gameScore_Current);
        Assert.Single(Named("bonusEffect(Clone)"));
        Assert.True(TestGame.Printed("Achievement 1 unlocked"));
    }

    [Fact]
    public void Seven_seconds_at_an_edge_report_8_or_9()
    {
        TestGame.Load("obl_GameScene");
        // At 7.5 s achievement 8 is not logged yet; by 8.5 s it is, because part of the time goes
        // on reaching the edge.
        TestGame.Do("hold left", "wait 7.5");
        Assert.False(TestGame.Printed("Achievement 8 unlocked"));
        TestGame.Do("wait 1");
        Assert.True(TestGame.Printed("Achievement 8 unlocked"));
        TestGame.Do("release left");
        TestGame.Load("obl_GameScene");
        // The outer edge reports 9, and a fresh load of the inner-edge achievement must not
        // appear.
        TestGame.Do("hold right", "wait 8.5");
        Assert.True(TestGame.Printed("Achievement 9 unlocked") && !TestGame.Printed("Achievement 8 unlocked"));
    }

    [Fact]
    public void Debris_kills_spins_the_camera_and_shows_the_results()
    {
        TestGame.Load("obl_GameScene");
        TestGame.Do("wait 1");
        Vector3 spot = Player.transform.position;
        // Debris placed on the player's spot kills it within half a second.
        UnityEngine.Object.Instantiate(Ring.debrisPrefab, spot, Quaternion.identity);
        TestGame.Do("wait 0.5");
        Assert.Null(Player);
        Assert.NotEmpty(Named("deathExplosion(Clone)"));
        Camera cam = Camera.main;
        Assert.False(cam.GetComponent<camera_Jitter>().isCameraJitterActive);
        // The camera turns past 30 degrees, zooms below size 8, and moves at least one unit closer
        // to the death spot than it was from the origin.
        Assert.True(cam.transform.rotation.eulerAngles.z > 30 && cam.orthographicSize < 8f);
        Vector3 target = new Vector3(spot.x, spot.y, -10);
        Assert.True(Vector3.Distance(cam.transform.position, target) < Vector3.Distance(new Vector3(0, 0, -10), target) - 1);
        int score = Game.gameScore_Current;
        TestGame.Do("wait 1.6");
        Assert.Equal("Results_Scene", TestGame.Scene);
        Assert.Equal(score, PlayerPrefs.GetInt("FinalScore"));
        // Results_Scene receives this game's id, 12, along with the score read just before it
        // leaves.
        Assert.Equal(12, PlayerPrefs.GetInt("SelectedGame"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void The_reload_button_restarts_the_scene()
    {
        TestGame.Load("obl_GameScene");
        TestGame.Do("wait 2", "button ReloadButton");
        // Two load messages mean the reload button ran one reload; the score and the player's
        // start position (4, 0, 0) are both reset.
        Assert.Equal(2, TestGame.Output.ToString().Split("Scene loaded: obl_GameScene").Length - 1);
        Assert.Equal(0, Game.gameScore_Current);
        Assert.Equal(new Vector3(4, 0, 0), Player.transform.position);
    }
}
