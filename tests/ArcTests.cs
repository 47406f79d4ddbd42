/*
 * Drives Arc_GameScene with scripted input and checks how the player, spells, enemies, buildings,
 * HUD and scene flow respond. Each test reloads the scene with TestGame.Load, gives TestGame.Do a
 * run of commands such as key holds, waits, pointer moves, clicks and button presses, then reads
 * public fields of components found by tag or object name. The helpers look objects up again on
 * every call, so they follow each reload. Several tests set fields or call manager methods
 * directly to reach a state quickly.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ArcTests
{
    /// <summary>
    /// Read again on every access, so after a TestGame.Load it returns the new scene's manager; a
    /// reference kept across a reload would still point at the old one.
    /// </summary>
    static Arc_Gameplay_Manager Game { get { return TestGame.Tagged("Managers").GetComponent<Arc_Gameplay_Manager>(); } }
    static GameObject Player { get { return TestGame.Tagged("Player"); } }
    /// <summary>
    /// Returns the first object tagged Enemy whose name starts with kind and whose isEnemyActive
    /// equals active, or null when none matches. Among several matches, the one returned depends on
    /// the order FindGameObjectsWithTag gives. Passing false gives an enemy that is not yet active,
    /// which a test can then place by hand.
    /// </summary>
    static Arc_Enemy_Attributes Enemy(string kind, bool active)
    {
        return GameObject.FindGameObjectsWithTag("Enemy").Select(e => e.GetComponent<Arc_Enemy_Attributes>())
            .FirstOrDefault(a => a.name.StartsWith(kind) && a.isEnemyActive == active);
    }
    static Arc_Enemy_Zone_Area Zone(string name) { return TestGame.Find(name).GetComponent<Arc_Enemy_Zone_Area>(); }
    /// <summary>
    /// The spell frame checks expect this alpha to be exactly 1 when the frame is shown and 0 when
    /// it is hidden.
    /// </summary>
    static float Alpha(string name) { return TestGame.Find(name).GetComponent<Image>().color.a; }

    [Fact]
    public void Keys_move_the_player_and_the_camera_follows()
    {
        TestGame.Load("Arc_GameScene");
        // Holds d and then the up arrow for half a second each, so the player moves right and up,
        // and waits another half second before positions are read.
        TestGame.Do("hold d", "wait 0.5", "release d", "hold up", "wait 0.5", "release up", "wait 0.5");
        Vector3 p = Player.transform.position, cam = Camera.main.transform.position;
        Assert.True(p.x > 1 && p.y > 1);
        // Assert.Equal uses Equals, which the Vector3 stub leaves as the default field comparison
        // rather than its tolerant ==, so the camera must match the player's x and y exactly, with
        // z at -10.
        Assert.Equal(new Vector3(p.x, p.y, -10), cam);
    }

    [Fact]
    public void Number_keys_and_icon_clicks_pick_a_spell_and_zero_clears()
    {
        TestGame.Load("Arc_GameScene");
        Arc_Spell_Selector selector = TestGame.Tagged("SpellManager").GetComponent<Arc_Spell_Selector>();
        // Key 1 selects spell 1 and shows its frame at full alpha; key 0 must both clear the
        // selection and hide the frame again.
        TestGame.Do("tap 1");
        Assert.Equal(1, selector.spell_Selected);
        Assert.Equal(1f, Alpha("SpellFrame1"));
        TestGame.Do("tap 0");
        Assert.Equal(0, selector.spell_Selected);
        Assert.Equal(0f, Alpha("SpellFrame1"));
        TestGame.Do("button SpellIcon1");
        Assert.Equal(1, selector.spell_Selected);
    }

    [Fact]
    public void Fireball_casts_at_the_pointer_spends_mana_and_damages_what_it_hits()
    {
        TestGame.Load("Arc_GameScene");
        TestGame.Do("wait 1.2");
        // Enemy gives null unless an active liche exists, so the 1.2 s wait above must be long
        // enough for one to appear.
        Arc_Enemy_Attributes liche = Enemy("Liche", true);
        // The pointer rests on the liche and the left button stays held; with no spell selected
        // yet, mana remains at the full 20.
        TestGame.Do(string.Format(System.Globalization.CultureInfo.InvariantCulture, "mouse {0} {1}", liche.transform.position.x, liche.transform.position.y), "down 0", "wait 0.3");
        Assert.Equal(20f, Game.player_Mana_Current);
        // Selecting spell 1 while the button is held casts at once: mana drops below 20 and the
        // icon's fillAmount drops below 1.
        TestGame.Do("tap 1");
        Assert.True(Game.player_Mana_Current < 20f);
        Assert.True(TestGame.Find("SpellIcon1").GetComponent<Image>().fillAmount < 1f);
        TestGame.Do("wait 0.6", "up 0");
        // After 0.6 s the liche has lost health, an impact message has been printed and no error
        // has been logged.
        Assert.True(liche.enemyHealthCurrent < liche.enemyHealthMax);
        Assert.True(TestGame.Printed("impact"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void The_first_fireball_flies_to_the_pointer_and_on()
    {
        TestGame.Load("Arc_GameScene");
        // A single click at (0, -5). Half a second later, the only active fireball is already
        // below y -4 and no explosion clone exists, so reaching the pointer does not end the
        // fireball. Single throws if there is no active fireball or more than one.
        TestGame.Do("wait 1.2", "tap 1", "mouse 0 -5", "click 0", "wait 0.5");
        Arc_Fireball_Behaviour fireball = GameObject.FindGameObjectsWithTag("fireball").Select(f => f.GetComponent<Arc_Fireball_Behaviour>()).Single(f => f.isFireballActive);
        Assert.True(fireball.transform.position.y < -4);
        Assert.Null(TestGame.Find("FireballExplosion(Clone)"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Totem_placed_at_the_player_explodes_with_its_managers_damage()
    {
        TestGame.Load("Arc_GameScene");
        // Walking right for 0.7 s gains the XP that the level-up test shows reaches level 2 and
        // unlocks spell 2, the totem; tap 2 then selects it.
        TestGame.Do("hold right", "wait 0.7", "release right", "wait 0.3", "tap 2");
        Arc_Enemy_Attributes liche = Enemy("Liche", false);
        liche.transform.position = Player.transform.position + new Vector3(1, 0, 0);
        TestGame.Do("click 0", "wait 1");
        // One second after the click the liche is still at 60; 1.2 s later it is at 35, so the
        // blast falls in between and takes exactly 25.
        Assert.Equal(60f, liche.enemyHealthCurrent);
        TestGame.Do("wait 1.2");
        Assert.Equal(60f - 25f, liche.enemyHealthCurrent);
    }

    [Fact]
    public void Totem_explodes_at_once_when_an_enemy_touches_it()
    {
        TestGame.Load("Arc_GameScene");
        TestGame.Do("hold right", "wait 0.7", "release right", "wait 0.3", "tap 2", "click 0", "wait 0.1");
        Arc_Totem_Behaviour totem = GameObject.FindGameObjectsWithTag("totem").Select(t => t.GetComponent<Arc_Totem_Behaviour>()).Single(t => t.isTotemActive);
        // Touching the totem must end it within 0.1 s, much sooner than the delay the previous
        // test waits through.
        Enemy("Liche", false).transform.position = totem.transform.position;
        TestGame.Do("wait 0.1");
        Assert.False(totem.isTotemActive);
    }

    [Fact]
    public void Mana_comes_back_faster_in_a_temple()
    {
        TestGame.Load("Arc_GameScene");
        TestGame.Do("wait 0.05");
        Game.UpdatePlayer_Mana(-20);
        TestGame.Do("wait 2");
        float outside = Game.player_Mana_Current;
        TestGame.Do("hold down", "wait 0.9", "release down", "wait 0.3", "button BuildButton");
        float built = Game.player_Mana_Current;
        TestGame.Do("wait 2");
        // Outside a temple, 2 s restore between 1 and 2 mana. After the player walks down and
        // builds, the next 2 s must restore at least four times that; for example, at least 6 when
        // outside is 1.5.
        Assert.InRange(outside, 1f, 2f);
        Assert.True(Game.player_Mana_Current - built >= 4 * outside);
    }

    [Fact]
    public void Zones_spawn_every_enemy_sentinels_hurt_and_a_kill_drops_XP_and_shakes()
    {
        TestGame.Load("Arc_GameScene");
        TestGame.Do("wait 0.05");
        // The two XP grants are expected to unlock every enemy kind; at level 2 the level-up test
        // still finds swarm spawning off.
        Game.UpdatePlayer_XP(3);
        Game.UpdatePlayer_XP(5);
        TestGame.Do("wait 4");
        foreach (string kind in new[] { "Bat", "Sentinel", "Swarm", "Liche" }) Assert.NotNull(Enemy(kind, true));
        Assert.True(Game.player_Health_Current < 100f);
        Arc_Enemy_Attributes bat = Enemy("Bat", true);
        // The kill is checked 0.05 s later: the bat is inactive, exactly two XP pickups float, and
        // the camera's x differs from the player's, which is the shake.
        bat.UpdateEnemyHealth(999);
        TestGame.Do("wait 0.05");
        Assert.False(bat.isEnemyActive);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("xp").Count(x => x.GetComponent<Arc_XP_Behaviour>().isFloatAboutActive));
        Assert.NotEqual(Player.transform.position.x, Camera.main.transform.position.x);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void A_zone_spawning_faster_than_the_spawn_countdown_still_fills_its_bat_cap()
    {
        TestGame.Load("Arc_GameScene");
        // The near zone's bat timer resets every 0.5 s. After 4 s exactly three bats must be
        // active, so the faster spawning reaches the cap and does not pass it.
        Zone("NearZone").bat_SpawnTimer_Reset = 0.5f;
        TestGame.Do("wait 4");
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("Enemy").Count(e => e.name.StartsWith("Bat") && e.GetComponent<Arc_Enemy_Attributes>().isEnemyActive));
    }

    [Fact]
    public void XP_fills_the_bar_and_a_level_up_unlocks_spells_plots_and_zones()
    {
        TestGame.Load("Arc_GameScene");
        TestGame.Do("hold right", "wait 0.3", "release right", "wait 0.5");
        // A 0.3 s walk fills the XP bar to one third, compared to three decimals; a second 0.3 s
        // walk brings level 2.
        Assert.Equal(1f / 3f, TestGame.Find("XPFill").GetComponent<Image>().fillAmount, 3);
        TestGame.Do("hold right", "wait 0.3", "release right", "wait 1");
        Assert.Equal(2, Game.player_XP_Level);
        Assert.Equal("Lvl. 2", TestGame.Find("LevelText").GetComponent<Text>().text);
        // The level-up notice names the unlocks and slides below y 400. The totem spell, the tower
        // plot and the sentinel spawner turn on, while the cauldron plot and the swarm spawner
        // stay off.
        Assert.Equal("Totem, Lookout Tower & Campfire\nUnlocked", TestGame.Find("NoticeText").GetComponent<Text>().text);
        Assert.True(TestGame.Find("LevelUpNotice").transform.localPosition.y < 400);
        Assert.True(TestGame.Find("Spell2_Totem").GetComponent<Arc_Spell_Activation>().isSpellActive);
        Assert.True(TestGame.Find("TowerPlot").GetComponent<Arc_Building_Site_Behaviour>().isBuildingUnlocked);
        Assert.False(TestGame.Find("CauldronPlot").GetComponent<Arc_Building_Site_Behaviour>().isBuildingUnlocked);
        Assert.True(Zone("NearZone").sentinel_Spawner_isActive);
        Assert.False(Zone("NearZone").swarm_Spawner_isActive);
        Game.UpdatePlayer_XP(5);
        TestGame.Do("wait 0.1");
        Assert.Equal(1f, TestGame.Find("SpellIcon3").GetComponent<Image>().fillAmount);
    }

    [Fact]
    public void Unlocked_plots_raise_temple_tower_campfire_and_cauldron_through_the_action_panel()
    {
        TestGame.Load("Arc_GameScene");
        // Early in the game the action panel stays hidden at y -400 at (-4, -4); at (0, -4),
        // pressing Build raises the Temple.
        Player.transform.position = new Vector3(-4, -4, 0);
        TestGame.Do("wait 1");
        Assert.Equal(-400f, TestGame.Find("ActionPanel").transform.localPosition.y);
        Player.transform.position = new Vector3(0, -4, 0);
        TestGame.Do("wait 1", "button BuildButton");
        Assert.NotNull(TestGame.Find("Temple"));

        Player.transform.position = Vector3.zero;
        TestGame.Do("wait 0.1", "hold right", "wait 1.2", "release right", "wait 1");
        // After walking right for 1.2 s the panel shows at y -250. Building there raises the
        // lookout tower, which removes the fog bank, activates the east zone and leaves the
        // citadel walls in place.
        Assert.Equal(-250f, TestGame.Find("ActionPanel").transform.localPosition.y);
        TestGame.Do("button BuildButton");
        Assert.NotNull(TestGame.Find("LookoutTower"));
        Assert.Null(TestGame.Find("FogBank"));
        Assert.True(Zone("EastZone").is_EnemyZone_Active);
        Assert.NotNull(TestGame.Find("CitadelWalls"));

        // If health starts at 100, the hit leaves 70, and the build at (-5, 0) has to add the 10
        // that reach 80.
        Game.UpdatePlayer_Health(-30);
        Player.transform.position = new Vector3(-5, 0, 0);
        TestGame.Do("wait 0.1", "button BuildButton", "wait 0.1");
        Assert.Equal(80f, Game.player_Health_Current);

        Game.UpdatePlayer_XP(5);
        Player.transform.position = new Vector3(-4, -4, 0);
        TestGame.Do("wait 0.1", "button BuildButton", "wait 0.1");
        // After 5 more XP, the build at (-4, -4) grants the shield. A fireball can still be cast,
        // and a liche moved onto the player is destroyed while the shield is used up.
        Assert.True(Game.playerHasShield);
        TestGame.Do("tap 1", "mouse 0 5", "click 0", "wait 0.2");
        Assert.Contains(GameObject.FindGameObjectsWithTag("fireball"), f => f.GetComponent<Arc_Fireball_Behaviour>().isFireballActive);
        Arc_Enemy_Attributes liche = Enemy("Liche", true);
        liche.transform.position = Player.transform.position;
        TestGame.Do("wait 0.1");
        Assert.False(liche.isEnemyActive);
        Assert.False(Game.playerHasShield);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Breaking_every_wall_wins_death_loses_and_restart_goes_to_the_menu()
    {
        TestGame.Load("Arc_GameScene");
        // Activates the east zone and cuts gameOverTimer to 0.5 s before dealing 20 damage to
        // every wall.
        Zone("EastZone").is_EnemyZone_Active = true;
        Game.gameOverTimer = 0.5f;
        TestGame.Do("wait 0.1");
        foreach (GameObject wall in GameObject.FindGameObjectsWithTag("wall")) wall.GetComponent<Arc_Enemy_Attributes>().UpdateEnemyHealth(20);
        TestGame.Do("wait 1");
        int score = Game.gameScore;
        // One second later the score is over 1000, and within another 0.6 s the results scene
        // opens with that score saved as FinalScore.
        Assert.True(score > 1000);
        TestGame.Do("wait 0.6");
        Assert.Equal("Results_Scene", TestGame.Scene);
        Assert.Equal(score, PlayerPrefs.GetInt("FinalScore"));

        TestGame.Load("Arc_GameScene");
        TestGame.Do("wait 0.05");
        Game.gameOverTimer = 0.5f;
        // A 100-point hit removes the player, so the Player lookup turns null, and the loss saves
        // a FinalScore of 1.
        Game.UpdatePlayer_Health(-100);
        TestGame.Do("wait 0.1");
        Assert.Null(Player);
        TestGame.Do("wait 0.5");
        Assert.Equal("Results_Scene", TestGame.Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("FinalScore"));

        TestGame.Load("Arc_GameScene");
        TestGame.Do("button RestartButton");
        Assert.Equal("Menu_Scene", TestGame.Scene);
    }

    [Fact]
    public void Casting_does_nothing_when_locked_or_short_of_mana()
    {
        TestGame.Load("Arc_GameScene");
        // Spell 2 is still locked at the start, so two clicks a second apart leave mana at 20.
        TestGame.Do("tap 2", "click 0", "wait 1.1", "click 0");
        Assert.Equal(20f, Game.player_Mana_Current);
        // With 1 mana left, holding the button with spell 1 selected casts nothing: mana stays at
        // 1 and no fireball becomes active.
        Game.UpdatePlayer_Mana(-19);
        TestGame.Do("tap 1", "down 0", "wait 0.5", "up 0");
        Assert.Equal(1f, Game.player_Mana_Current);
        Assert.DoesNotContain(GameObject.FindGameObjectsWithTag("fireball"), f => f.GetComponent<Arc_Fireball_Behaviour>().isFireballActive);
    }

    [Fact]
    public void Help_panel_slides_only_while_the_HUD_is_still()
    {
        TestGame.Load("Arc_GameScene");
        // While isHUDshaking is set, the help panel is still at x 600 after 0.5 s; once it is
        // cleared, the panel reaches x 300 in the next 0.5 s.
        TestGame.Tagged("Managers").GetComponent<Arc_UI_Manager>().isHUDshaking = true;
        TestGame.Do("button HelpButton", "wait 0.5");
        Assert.Equal(600f, TestGame.Find("HelpPanel").transform.localPosition.x);
        TestGame.Tagged("Managers").GetComponent<Arc_UI_Manager>().isHUDshaking = false;
        TestGame.Do("wait 0.5");
        Assert.Equal(300f, TestGame.Find("HelpPanel").transform.localPosition.x);
    }
}
