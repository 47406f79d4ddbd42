/*
 * Drives SE_GameScene through TestGame's typed host commands and checks the scene's objects,
 * components and printed lines after each timed step. Most tests start from LoadQuiet, which
 * pushes the enemy and obstacle trigger timers far out so that only what a test triggers by hand
 * appears. The bullet-hit test loads plainly instead, so the scene's own timer must send its ship.
 * The static properties look up the Managers and Player objects by tag on every read, so they
 * follow whichever scene was loaded last, and Player reads as null once the player object is
 * destroyed.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>SE_GameScene: running, jumping, both weapons, ships, obstacles, waves and death.</summary>
public class SeTests
{
    /// <summary>
    /// The point the player is measured from; a grounded player is expected to sit 9 units from it,
    /// give or take 0.1, and a jump lifts it past 10.5.
    /// </summary>
    static readonly Vector3 centre = new Vector3(0, 7, 0);
    /// <summary>
    /// Searched again on each read rather than cached, so a value read after TestGame.Load is the
    /// new scene's object and not one from a previous test.
    /// </summary>
    static GameObject Managers { get { return TestGame.Tagged("Managers"); } }
    static SE_Gameplay_Manager Gameplay { get { return Managers.GetComponent<SE_Gameplay_Manager>(); } }
    static SE_Player_Attack_Manager Attack { get { return Managers.GetComponent<SE_Player_Attack_Manager>(); } }
    static GameObject Player { get { return TestGame.Tagged("Player"); } }

    // No ship, shot or obstacle comes unless the test sends it.
    static void LoadQuiet()
    {
        TestGame.Load("SE_GameScene");
        SE_Enemy_Manager enemies = Managers.GetComponent<SE_Enemy_Manager>();
        // 1000 is far beyond the longest wait any test here makes, 20 seconds in the wave test,
        // and both resets are set before the scene runs on.
        enemies.enemyTriggerTimer_Reset = 1000;
        enemies.obstacleTriggerTimer_Reset = 1000;
        // The short wait lets the scene run its first frames with the new resets before the test
        // acts.
        TestGame.Do("wait 0.1");
    }

    /// <summary>
    /// Builds a "mouse x y" command from a world point, dropping z; the invariant culture keeps a
    /// decimal point rather than a comma, so (2.5, 7, 0) becomes "mouse 2.5 7".
    /// </summary>
    static string At(Vector3 p) { return "mouse " + p.x.ToString(CultureInfo.InvariantCulture) + " " + p.y.ToString(CultureInfo.InvariantCulture); }

    [Fact]
    public void Holding_left_or_right_runs_round_the_world_no_further_than_x_8()
    {
        LoadQuiet();
        // Four seconds of holding right must leave the player near x 8 and still 9 from the
        // centre: it moves along a circle and stops at the limit instead of running on.
        TestGame.Do("hold right", "wait 4", "release right");
        Vector3 p = Player.transform.position;
        Assert.InRange(p.x, 7.9f, 8.5f);
        Assert.InRange(Vector3.Distance(p, centre), 8.9f, 9.1f);
        // Half a second left, then half a second still, must bring x down by more than 1 from the
        // point where it stopped.
        TestGame.Do("hold left", "wait 0.5", "release left", "wait 0.5");
        Assert.True(Player.transform.position.x < p.x - 1);
    }

    [Fact]
    public void W_jumps_along_the_curve_and_w_in_the_air_cancels_the_jump()
    {
        LoadQuiet();
        // 0.4 seconds after w the player is more than 10.5 from the centre; a further second
        // brings it back to the ground radius of 9.
        TestGame.Do("tap w", "wait 0.4");
        Assert.True(Vector3.Distance(Player.transform.position, centre) > 10.5f);
        TestGame.Do("wait 1");
        Assert.InRange(Vector3.Distance(Player.transform.position, centre), 8.9f, 9.1f);

        // A second w 0.3 seconds into a jump must end it, so 0.4 seconds later the player is
        // already back on the radius of 9.
        TestGame.Do("tap w", "wait 0.3", "tap w", "wait 0.4");
        Assert.InRange(Vector3.Distance(Player.transform.position, centre), 8.9f, 9.1f);
    }

    [Fact]
    public void Holding_the_left_button_fires_at_the_pointer_until_the_gun_overheats_and_locks()
    {
        LoadQuiet();
        // With the pointer at (0,3), 0.25 seconds of holding must give exactly three active
        // bullets, each within 0.1 of x 0.
        TestGame.Do("mouse 0 3", "down 0", "wait 0.25");
        // Pooled bullets stay tagged while idle, so only those with isBulletActive set are
        // counted.
        GameObject[] flying = GameObject.FindGameObjectsWithTag("defenderBullet").Where(b => b.GetComponent<SE_Player_Bullet_Behaviour>().isBulletActive).ToArray();
        Assert.Equal(3, flying.Length);
        Assert.All(flying, b => Assert.InRange(b.transform.position.x, -0.1f, 0.1f));
        // A further 1.5 seconds of holding must lock the gun and turn BulletBar red.
        TestGame.Do("wait 1.5");
        Assert.False(Attack.is_LMBWeapon_Active);
        Assert.Equal(Color.red, TestGame.Find("BulletBar").GetComponent<Image>().color);
        // The heat read while locked must have fallen half a second later, after release and a
        // click.
        float heat = Attack.LMB_Weapon_Overheat_Current;
        TestGame.Do("wait 0.5", "up 0", "click 0");
        Assert.True(Attack.LMB_Weapon_Overheat_Current < heat);
        // Two seconds on, a fresh 0.2 second hold must find the weapon active again and the bar
        // back to white.
        TestGame.Do("wait 2", "down 0", "wait 0.2", "up 0");
        Assert.True(Attack.is_LMBWeapon_Active);
        Assert.Equal(Color.white, TestGame.Find("BulletBar").GetComponent<Image>().color);
    }

    [Fact]
    public void A_rocket_explodes_at_the_pointer_and_the_explosion_kills_the_ships_it_touches()
    {
        LoadQuiet();
        // Presetting every pooled explosion's killCount to 9 fixes the baseline that the sum of 28
        // at the end is compared against.
        foreach (GameObject e in GameObject.FindGameObjectsWithTag("explosion")) e.GetComponent<SE_Player_Rocket_Explosion_Behaviour>().killCount = 9;
        Managers.GetComponent<SE_Enemy_Wave_Air_Attack>().Trigger_Air_Attack();
        TestGame.Do("wait 0.1");
        GameObject ship = TestGame.Tagged("Enemy");
        // A move speed of 0 holds the ship still, so the aimed point stays half a unit to its
        // right.
        ship.GetComponent<SE_Enemy_Air_Behaviour>().enemyMoveSpeed = 0;
        Vector3 target = ship.transform.position + new Vector3(0.5f, 0, 0);
        // click 1 fires the rocket at that point; 1.5 seconds later the ship must be gone and the
        // score 10.
        TestGame.Do(At(target), "click 1", "wait 1.5");
        // Unity's overloaded equality makes a destroyed object compare equal to null even though
        // the C# reference remains.
        Assert.True(ship == null);
        Assert.Equal(10, Gameplay.gameScore_Current);
        Assert.Equal(28, GameObject.FindGameObjectsWithTag("explosion").Sum(e => e.GetComponent<SE_Player_Rocket_Explosion_Behaviour>().killCount));
        Assert.True(TestGame.Printed("Achievement 42 unlocked"));
    }

    [Fact]
    public void A_ship_hit_by_a_bullet_scores_10_explodes_and_shakes_the_camera_and_the_weapon_bars()
    {
        // Loaded without LoadQuiet, so the scene's own timer must have sent a ship within 3.2
        // seconds.
        TestGame.Load("SE_GameScene");
        TestGame.Do("wait 3.2");
        GameObject ship = TestGame.Tagged("Enemy");
        Assert.NotNull(ship);
        TestGame.Do(At(ship.transform.position), "down 0");
        // Up to 80 steps of 0.05 seconds, four seconds in all, keep the pointer on the ship's
        // current position while firing; the loop stops as soon as the ship is destroyed.
        for (int i = 0; i < 80 && ship != null; i++) TestGame.Do(At(ship.transform.position), "wait 0.05");
        TestGame.Do("up 0");
        Assert.True(ship == null);
        Assert.Equal("10", TestGame.Find("ScoreText").GetComponent<Text>().text);
        Assert.NotNull(TestGame.Find("ShipExplosion(Clone)"));
        Assert.NotNull(TestGame.Find("ShipDamageArea(Clone)"));
        // The camera away from (0,0,-10) and BulletBar away from local (-300,-260,0) right after
        // the kill are read as the shakes still running.
        Assert.True(Camera.main.transform.position != new Vector3(0, 0, -10));
        Assert.True(TestGame.Find("BulletBar").transform.localPosition != new Vector3(-300, -260, 0));
        // Engine.Errors was cleared by Load and must still be empty after the whole run.
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Ship_fire_and_rolling_obstacles_cost_health_and_flash_the_sky_and_the_health_bar()
    {
        LoadQuiet();
        Managers.GetComponent<SE_Enemy_Wave_Air_Attack>().Trigger_Air_Attack();
        TestGame.Do("wait 5");
        // After five seconds of a triggered air attack some enemy bullet must be active; the first
        // pooled one is then sent by hand from (0,-5,0) toward (0,-4,0).
        Assert.Contains(GameObject.FindGameObjectsWithTag("attackerBullet"), b => b.GetComponent<SE_Enemy_Bullet_Behaviour>().isBulletActive);
        GameObject.FindGameObjectsWithTag("attackerBullet")[0].GetComponent<SE_Enemy_Bullet_Behaviour>().ActivateBullet(new Vector3(0, -5, 0), new Vector3(0, -4, 0));
        TestGame.Do("wait 0.5");
        Image health = TestGame.Find("HealthBar").GetComponent<Image>();
        // A fill of 0.9, compared to 3 decimal places, means that shot cost a tenth of the bar.
        Assert.Equal(0.9f, health.fillAmount, 3);
        // Both the health bar leaving green and the background leaving (0.4,0.6,0.9) must hold
        // half a second after the hit.
        Assert.NotEqual(Color.green, health.color);
        Assert.NotEqual(new Color(0.4f, 0.6f, 0.9f), TestGame.Tagged("background").GetComponent<SpriteRenderer>().color);

        // A ground obstacle triggered by hand must take the bar from 0.9 down to 0.7 within 3.5
        // seconds.
        Managers.GetComponent<SE_Enemy_Wave_Ground_Attack>().Trigger_GroundEnemy();
        TestGame.Do("wait 3.5");
        Assert.Equal(0.7f, health.fillAmount, 3);
    }

    [Fact]
    public void The_wave_counter_rises_on_its_timer_and_wave_10_reports_45()
    {
        LoadQuiet();
        // With the wave timer reset cut to 0.1 seconds, 20 seconds of play must still show Wave 1,
        // yet one more second must show Wave 10 and print the 45 line.
        Gameplay.waveTimer_Reset = 0.1f;
        TestGame.Do("wait 20");
        Assert.Equal("Wave 1", TestGame.Find("WaveText").GetComponent<Text>().text);
        TestGame.Do("wait 1");
        Assert.True(TestGame.Printed("Achievement 45 unlocked"));
        Assert.Equal("Wave 10", TestGame.Find("WaveText").GetComponent<Text>().text);
    }

    [Fact]
    public void At_no_health_the_camera_spins_in_on_the_player_who_is_gone_and_the_results_follow()
    {
        LoadQuiet();
        Vector3 where = Player.transform.position;
        // Update_PlayerHealth is called with 100; within a second the Player tag finds nothing and
        // isPlayerAlive is false.
        Gameplay.Update_PlayerHealth(100);
        TestGame.Do("wait 1");
        Assert.Null(Player);
        Assert.False(Gameplay.isPlayerAlive);
        // The camera must end within 1 of where the player stood, at z -10, and be rolled away
        // from 0 about z.
        Assert.True(Vector3.Distance(Camera.main.transform.position, new Vector3(where.x, where.y, -10)) < 1f);
        Assert.NotEqual(0f, Camera.main.transform.rotation.eulerAngles.z);
        // 1.1 seconds later the results scene must be active, with SelectedGame 15 saved in
        // PlayerPrefs.
        TestGame.Do("wait 1.1");
        Assert.Equal("Results_Scene", TestGame.Scene);
        Assert.Equal(15, PlayerPrefs.GetInt("SelectedGame"));
    }
}
