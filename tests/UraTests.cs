/*
 * Drives ura_GameScene with typed host commands and checks player and enemy missiles, explosions,
 * UFOs, moons, the HUD, the score and the move to the results scene. FlyingMissiles and
 * EnemyMissiles read the pooled objects by tag and keep only those with missileActive set. Several
 * tests take enemy missiles straight from the pool, call ActivateMissile by hand and set
 * missileMoveSpeed afterwards, and change fields on the wave controller or enemy manager to decide
 * what spawns. Each test loads the scene itself before acting.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>ura_GameScene: player missiles and explosions, enemy missiles and UFOs, moons, waves and the end.</summary>
public class UraTests
{
    /// <summary>
    /// Looked up again on each read; after RestartButton the Managers object must be a different
    /// instance, which the last test checks with NotSame.
    /// </summary>
    static GameObject Managers { get { return TestGame.Tagged("Managers"); } }
    static ura_Gameplay_Manager Gameplay { get { return Managers.GetComponent<ura_Gameplay_Manager>(); } }
    static ura_Wave_Controller Waves { get { return Managers.GetComponent<ura_Wave_Controller>(); } }

    static ura_Player_Missile_Behaviour[] FlyingMissiles()
    {
        // A missile counts only while missileActive is set, since idle pooled ones keep their tag.
        return GameObject.FindGameObjectsWithTag("missilePlayer").Select(g => g.GetComponent<ura_Player_Missile_Behaviour>()).Where(m => m.missileActive).ToArray();
    }

    static ura_Enemy_Missile_Behaviour[] EnemyMissiles()
    {
        return GameObject.FindGameObjectsWithTag("missileEnemy").Select(g => g.GetComponent<ura_Enemy_Missile_Behaviour>()).Where(m => m.missileActive).ToArray();
    }

    [Fact]
    public void A_click_sends_a_missile_to_the_point_and_uses_a_shot_and_with_none_left_does_nothing()
    {
        TestGame.Load("ura_GameScene");
        // A click at (5,5) half a second in must launch exactly one missile, aimed at (5,5) and,
        // 0.1 seconds later, partway there along x.
        TestGame.Do("wait 0.5", "mouse 5 5", "click 0", "wait 0.1");

        ura_Player_Missile_Behaviour missile = Assert.Single(FlyingMissiles());
        Assert.True(missile.missileTargetPosition == new Vector3(5, 5, 0));
        Assert.True(missile.transform.position.x > 0 && missile.transform.position.x < 5);
        // The reticule must be placed on the click point and visible.
        Assert.True(GameObject.Find("Reticule(Clone)").transform.position == new Vector3(5, 5, 0));
        Assert.True(GameObject.Find("Reticule(Clone)").GetComponent<ura_Reticule_Behaviour>().isVisible);
        // Ten shots drop to 9; Ammo10 dims below full alpha while Ammo9 stays at 1, so icons dim
        // from the highest number down.
        Assert.Equal(9, Gameplay.shotsRemaining);
        Assert.True(TestGame.Find("Ammo10").GetComponent<Image>().color.a < 1);
        Assert.Equal(1f, TestGame.Find("Ammo9").GetComponent<Image>().color.a);

        TestGame.Do("wait 1");
        // With shotsRemaining forced to 0, a click must launch nothing and leave the count at 0.
        Gameplay.shotsRemaining = 0;
        TestGame.Do("mouse -5 5", "click 0", "wait 0.1");
        Assert.Empty(FlyingMissiles());
        Assert.Equal(0, Gameplay.shotsRemaining);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void An_explosion_grows_and_each_further_kill_in_it_is_worth_more()
    {
        TestGame.Load("ura_GameScene");
        TestGame.Do("wait 0.2");
        // A remaining spawn amount of 0 keeps the wave from sending missiles of its own.
        Waves.wave_EnemyMissile_SpawnAmount_Remaining = 0;
        // Four enemy missiles, stopped with speed 0, and one UFO are placed round the click point
        // (8.7,11.6), so one explosion can reach all five.
        Vector3[] spots = { new Vector3(8.5f, 11.4f, 0), new Vector3(9, 11.8f, 0), new Vector3(8.4f, 11.9f, 0), new Vector3(9.1f, 11.3f, 0) };
        GameObject[] pool = GameObject.FindGameObjectsWithTag("missileEnemy");
        for (int i = 0; i < 4; i++)
        {
            pool[i].GetComponent<ura_Enemy_Missile_Behaviour>().ActivateMissile(spots[i], Vector3.zero, true);
            pool[i].GetComponent<ura_Enemy_Missile_Behaviour>().missileMoveSpeed = 0;
        }
        Managers.GetComponent<ura_Enemy_Manager>().SpawnEnemyUFO(new Vector3(9, 12, 0), 0);
        TestGame.Do("mouse 8.7 11.6", "click 0", "wait 1.2");
        // 1.2 seconds after the click exactly one explosion is active; 0.3 seconds later it must
        // be larger.
        Transform explosion = GameObject.FindGameObjectsWithTag("explosion").Single(e => e.GetComponent<ura_Explosion_Behaviour>().explosionActive).transform;
        float scale = explosion.localScale.x;
        TestGame.Do("wait 0.3");

        Assert.True(explosion.localScale.x > scale);
        // Five kills total 150 and some rising text reads +50; kills rising 10 at a time,
        // 10+20+30+40+50, give both.
        Assert.Equal(150, Gameplay.gameScore_Current);
        Assert.DoesNotContain(pool, m => m.GetComponent<ura_Enemy_Missile_Behaviour>().missileActive);
        Assert.Null(TestGame.Tagged("ufo"));
        // Engine.SceneObjects is searched by name and text, since several RisingScoreText objects
        // can exist at once.
        Assert.Contains(Engine.SceneObjects, g => g.name == "RisingScoreText" && g.GetComponent<Text>().text == "+50");
        Assert.True(TestGame.Printed("Achievement 28 unlocked") && TestGame.Printed("Achievement 29 unlocked"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Enemy_missiles_come_from_the_edge_and_split_near_the_planet_and_UFOs_circle_in_and_fire()
    {
        TestGame.Load("ura_GameScene");
        TestGame.Do("wait 0.1");
        // With 20 missiles left to spawn, a UFO chance of 100 and a split chance of 1 on both the
        // wave controller and the enemy manager, two seconds must show a UFO spawn effect.
        Waves.wave_EnemyMissile_SpawnAmount_Remaining = 20;
        Waves.wave_EnemyMissile_UFOSpawnChance_Current = 100;
        Waves.wave_EnemyMissile_MissileSplitChance_Current = 1;
        Managers.GetComponent<ura_Enemy_Manager>().chanceOfMissileSplit = 1;
        TestGame.Do("wait 2");
        Assert.NotNull(TestGame.Find("UFOSpawnEffect(Clone)"));
        // Setting the UFO chance to 0 keeps later spawns to missiles only.
        Waves.wave_EnemyMissile_UFOSpawnChance_Current = 0;
        TestGame.Do("wait 1");
        Vector3 ufoAt = TestGame.Tagged("ufo").transform.position;
        // One second later the UFO must sit 14.5 to 15 from the origin.
        Assert.InRange(ufoAt.magnitude, 14.5f, 15f);

        TestGame.Do("wait 1");
        // Exactly one active enemy missile must be 17.5 to 18 out, its up axis within about 18
        // degrees of pointing at the origin, since acos 0.95 is about 18.2.
        ura_Enemy_Missile_Behaviour incoming = Assert.Single(EnemyMissiles());
        Assert.InRange(incoming.transform.position.magnitude, 17.5f, 18f);
        Assert.True(Vector3.Dot(incoming.transform.up, -incoming.transform.position.normalized) > 0.95f);
        Vector3 ufoNow = TestGame.Tagged("ufo").transform.position;
        // The UFO must have moved in and round: nearer the origin, and its direction turned so the
        // dot with the old one is below 0.99, about 8 degrees.
        Assert.True(ufoNow.magnitude < ufoAt.magnitude && Vector3.Dot(ufoAt.normalized, ufoNow.normalized) < 0.99f);

        TestGame.Do("wait 1.5");
        // A missile aimed at the origin within 1 of the UFO is taken as the UFO's own shot.
        Assert.Contains(EnemyMissiles(), m => m.missileTargetPosition == Vector3.zero && (m.transform.position - TestGame.Tagged("ufo").transform.position).magnitude < 1);

        TestGame.Do("wait 1.7");
        // Inside radius 12 there must be exactly three missiles with a target other than the
        // origin, all within 1 of the first, as the pieces of one split.
        ura_Enemy_Missile_Behaviour[] split = EnemyMissiles().Where(m => m.transform.position.magnitude < 12 && m.missileTargetPosition != Vector3.zero).ToArray();
        Assert.Equal(3, split.Length);
        Assert.All(split, m => Assert.True((m.transform.position - split[0].transform.position).magnitude < 1));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void An_explosion_touching_the_planet_shows_friendly_fire_and_costs_five_shots()
    {
        TestGame.Load("ura_GameScene");
        // An explosion at (1.5,1.5), about 2.1 from the origin, reaches the planet.
        TestGame.Do("wait 0.2", "mouse 1.5 1.5", "click 0", "wait 0.3");

        Assert.True(TestGame.Find("FriendlyFireText").GetComponent<Text>().enabled);
        // Shots go from 10 to 4, one for the launch and five for the friendly fire; Ammo5 dims
        // while Ammo4 stays full.
        Assert.Equal(4, Gameplay.shotsRemaining);
        Assert.True(TestGame.Find("Ammo5").GetComponent<Image>().color.a < 1);
        Assert.Equal(1f, TestGame.Find("Ammo4").GetComponent<Image>().color.a);
        // Two seconds on the text is hidden again and no further shots are taken.
        TestGame.Do("wait 2");
        Assert.False(TestGame.Find("FriendlyFireText").GetComponent<Text>().enabled);
        Assert.Equal(4, Gameplay.shotsRemaining);
    }

    [Fact]
    public void An_enemy_reaching_a_moon_destroys_it_and_the_HUD_shakes_red()
    {
        TestGame.Load("ura_GameScene");
        TestGame.Do("wait 0.5");
        ura_Enemy_Missile_Behaviour enemy = GameObject.FindGameObjectsWithTag("missileEnemy")[0].GetComponent<ura_Enemy_Missile_Behaviour>();
        // The missile starts 10% further out than Moon1 along its line from the origin, aimed at
        // the origin at speed 2.
        enemy.ActivateMissile(TestGame.Find("Moon1").transform.position * 1.1f, Vector3.zero, true);
        enemy.missileMoveSpeed = 2;
        TestGame.Do("wait 0.2");

        Assert.Null(TestGame.Find("Moon1"));
        Assert.False(enemy.missileActive);
        // Moons drop to 3 and the HUD starts shaking.
        Assert.Equal(3, Gameplay.moonsRemaining);
        Assert.True(Managers.GetComponent<ura_HUD_Manager>().isHUDshaking);
        Color border = TestGame.Find("TopBorder").GetComponent<Image>().color;
        // The top border must read red, r over 0.8 and g under 0.3, during the shake and be back
        // to white two seconds later.
        Assert.True(border.r > 0.8f && border.g < 0.3f);
        TestGame.Do("wait 2");
        Assert.Equal(Color.white, TestGame.Find("TopBorder").GetComponent<Image>().color);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void A_cleared_wave_adds_shot_and_moon_bonuses_and_starts_a_harder_wave_with_full_ammo()
    {
        TestGame.Load("ura_GameScene");
        TestGame.Do("wait 0.1");
        Waves.wave_EnemyMissile_SpawnAmount_Remaining = 0;
        // Spawning is stopped and the only enemy missile is put on Moon4 aimed at the origin, so
        // the wave ends with that moon lost; the click at (8,8) uses one shot.
        GameObject.FindGameObjectsWithTag("missileEnemy")[0].GetComponent<ura_Enemy_Missile_Behaviour>().ActivateMissile(TestGame.Find("Moon4").transform.position, Vector3.zero, true);
        TestGame.Do("mouse 8 8", "click 0", "wait 1.8");
        Transform panel = TestGame.Find("TopNotification").transform;
        // 1.8 seconds later the wave is scoring and the notification panel still sits at local y
        // 520; 1.2 seconds on it is at 120.
        Assert.Equal(ura_Wave_Controller.WaveStatus.scoring, Waves.waveStatus);
        Assert.Equal(520f, panel.localPosition.y);

        TestGame.Do("wait 1.2");
        Assert.Equal(120f, panel.localPosition.y);
        TestGame.Do("wait 1.5");
        Image[] stamps = GameObject.FindGameObjectsWithTag("MoonUI").Select(g => g.GetComponent<Image>()).ToArray();
        Assert.Equal(new[] { Color.green, Color.green, Color.green, Color.red }, stamps.Select(i => i.color));
        // 9 * 5 + 3 * 100 = 345: nine unused shots at 5 and three surviving moons at 100.
        Assert.Equal(9 * 5 + 3 * 100, Gameplay.gameScore_Current);
        // The shots are counted down to 0 while scored, with Ammo1 dimmed.
        Assert.Equal(0, Gameplay.shotsRemaining);
        Assert.True(TestGame.Find("Ammo1").GetComponent<Image>().color.a < 1);

        TestGame.Do("wait 1.1");
        // 1.1 seconds on, wave 2 is in play with 8 missiles to spawn, a missile speed above 2.1,
        // 10 shots restored and the panel moving back up past 120.
        Assert.Equal(2, Waves.wave_Level_Current);
        Assert.Equal(ura_Wave_Controller.WaveStatus.inplay, Waves.waveStatus);
        Assert.Equal(8, Waves.wave_EnemyMissile_SpawnAmount_Current);
        Assert.True(Waves.wave_EnemyMissile_MissileSpeed_Current > 2.1f);
        Assert.Equal(10, Gameplay.shotsRemaining);
        Assert.True(panel.localPosition.y > 120);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void An_enemy_reaching_the_planet_ends_the_game_with_the_score_and_restart_reloads_the_scene()
    {
        TestGame.Load("ura_GameScene");
        TestGame.Do("wait 0.2");
        // The score is set to 70 and an enemy missile placed 2.5 above the origin, heading in at
        // speed 2.
        Gameplay.gameScore_Current = 70;
        ura_Enemy_Missile_Behaviour enemy = GameObject.FindGameObjectsWithTag("missileEnemy")[0].GetComponent<ura_Enemy_Missile_Behaviour>();
        enemy.ActivateMissile(new Vector3(0, 2.5f, 0), Vector3.zero, true);
        enemy.missileMoveSpeed = 2;
        TestGame.Do("wait 0.5");

        Assert.Null(TestGame.Tagged("planet"));
        Assert.NotNull(TestGame.Find("PlanetExplosion(Clone)"));
        Assert.Equal(1f, TestGame.Find("TheEndText").GetComponent<Text>().color.a);
        // 3.4 seconds later the scene must still be ura_GameScene; by 3.7 it is Results_Scene with
        // FinalScore 70 and SelectedGame 14.
        TestGame.Do("wait 3.4");
        Assert.Equal("ura_GameScene", TestGame.Scene);
        TestGame.Do("wait 0.3");
        Assert.Equal("Results_Scene", TestGame.Scene);
        Assert.Equal(70, PlayerPrefs.GetInt("FinalScore"));
        Assert.Equal(14, PlayerPrefs.GetInt("SelectedGame"));

        TestGame.Load("ura_GameScene");
        TestGame.Do("wait 0.2");
        // The Managers object is kept from the fresh load, so NotSame shows that pressing
        // RestartButton built a new one under the same scene name.
        GameObject managers = Managers;
        TestGame.Do("button RestartButton");
        Assert.Equal("ura_GameScene", TestGame.Scene);
        Assert.NotSame(managers, Managers);
        Assert.Empty(Engine.Errors);
    }
}
