/*
 * Drives TA_GameScene with typed host commands and checks the orbs, bonuses, enemies, printed
 * achievement lines and the background colour. LoadQuiet pushes the enemy and bonus spawn timers
 * out; SendBonus and SendEnemy then place pooled objects by hand, each taking the first object of
 * its tag whose active flag is false and calling its spawn method at the given point. Orbs
 * searches the Player tag again on every read, so its count follows orbs being added or destroyed,
 * and its order is whatever the search returns.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>TA_GameScene: the orb chain, bonuses, enemies, achievements and the background.</summary>
public class TaTests
{
    static TA_Gameplay_Manager Gameplay { get { return TestGame.Tagged("Managers").GetComponent<TA_Gameplay_Manager>(); } }
    static GameObject[] Orbs { get { return GameObject.FindGameObjectsWithTag("Player"); } }

    // Only what the test sends comes: the spawn timers are pushed far out.
    static void LoadQuiet()
    {
        TestGame.Load("TA_GameScene");
        // 1000 is far above the longest wait used after LoadQuiet, so neither spawner fires on its
        // own.
        TestGame.Tagged("Managers").GetComponent<TA_Enemy_Manager>().enemySpawnTimer_Reset = 1000;
        TestGame.Tagged("Managers").GetComponent<TA_Bonus_Manager>().bonusSpawnTimer_Reset = 1000;
        TestGame.Do("wait 0.1");
    }

    // Sends a pooled bonus (or enemy) onto a point, as the managers send them onto their lanes.
    static void SendBonus(Vector3 at)
    {
        // First throws if every pooled bonus is active; the 0.05 second wait that follows lets the
        // game process the bonus at that point before the caller sends the next.
        GameObject.FindGameObjectsWithTag("xp").First(b => !b.GetComponent<TA_Bonus_Behaviour>().isBonusActive).GetComponent<TA_Bonus_Behaviour>().Spawn_Bonus(at);
        TestGame.Do("wait 0.05");
    }
    static void SendEnemy(Vector3 at)
    {
        // Unlike SendBonus, no wait follows, so each caller steps the game itself afterwards.
        GameObject.FindGameObjectsWithTag("Enemy").First(e => !e.GetComponent<TA_Enemy_Behaviour>().isEnemyActive).GetComponent<TA_Enemy_Behaviour>().Spawn_Enemy(at);
    }

    [Fact]
    public void Dragging_the_orb_moves_it_and_pressing_empty_space_moves_nothing()
    {
        LoadQuiet();
        Assert.Single(Orbs);
        // The lone orb starts at (4,-1); pressing at (-4,3) and dragging to (-2,2) must leave it
        // where it was.
        TestGame.Do("mouse -4 3", "down 0", "wait 0.2", "mouse -2 2", "wait 0.2", "up 0", "wait 0.1");
        Assert.True(Orbs[0].transform.position == new Vector3(4, -1, 0));

        // Pressing on the orb at (4,-1) and moving to (1,2) must leave it exactly at the pointer.
        TestGame.Do("mouse 4 -1", "down 0", "wait 0.1", "mouse 1 2", "wait 0.2", "up 0", "wait 0.1");
        Assert.True(Orbs[0].transform.position == new Vector3(1, 2, 0));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Bonuses_cross_the_lanes_and_a_caught_one_scores_grows_the_orb_and_every_third_adds_a_linked_orb()
    {
        TestGame.Load("TA_GameScene");
        // Only the enemy timer is pushed out, so the scene's own bonuses keep coming; the orb is
        // dragged from (4,-1) to the centre to meet them.
        TestGame.Tagged("Managers").GetComponent<TA_Enemy_Manager>().enemySpawnTimer_Reset = 1000;
        TestGame.Do("mouse 4 -1", "down 0", "wait 0.1", "mouse 0 0", "wait 0.1", "up 0");
        float scale = Orbs[0].transform.localScale.x;
        // Waits half a second at a time, 60 seconds at most, until the score reaches 30.
        for (int i = 0; i < 120 && Gameplay.gameScore < 30; i++) TestGame.Do("wait 0.5");

        Assert.Equal(30, Gameplay.gameScore);
        Assert.True(Orbs[0].transform.localScale.x > scale);
        Assert.NotNull(TestGame.Find("CollectEffect(Clone)"));
        // A score of 30 goes with exactly two orbs: the new one has segment ID 1, is connected and
        // points back at Orbs[0] as its previous segment.
        Assert.Equal(2, Orbs.Length);
        TA_Player_Behaviour linked = Orbs.Single(o => o.GetComponent<TA_Player_Behaviour>().playerSegment_ID == 1).GetComponent<TA_Player_Behaviour>();
        Assert.True(linked.isConnected);
        Assert.Same(Orbs[0], linked.previousPlayerSegment);
        TestGame.Do("wait 2");
        Assert.Equal("30", TestGame.Find("ScoreText").GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void Six_orbs_one_orb_catching_again_and_again_full_size_and_the_25th_enemy_report_37_38_39_40()
    {
        LoadQuiet();
        GameObject first = Orbs[0];
        // Three bonuses on the first orb add the second; the first orb is then dragged from near
        // (4,-1) to (0,3) and bonuses keep landing on it.
        for (int i = 0; i < 3; i++) SendBonus(first.transform.position);
        TestGame.Do("mouse 3.9 -1", "down 0", "wait 0.1", "mouse 0 3", "wait 0.1", "up 0");
        for (int i = 0; i < 2; i++) SendBonus(first.transform.position);
        // The 38 and 39 lines must appear only with the sixth catch on the same orb, and 37 not
        // yet.
        Assert.False(TestGame.Printed("Achievement 38 unlocked"));
        SendBonus(first.transform.position);
        Assert.True(TestGame.Printed("Achievement 38 unlocked"));
        Assert.True(TestGame.Printed("Achievement 39 unlocked"));
        Assert.False(TestGame.Printed("Achievement 37 unlocked"));
        // Nine more make fifteen catches, and six orbs, 1 + 15 / 3; only then is 37 printed.
        for (int i = 0; i < 9; i++) SendBonus(first.transform.position);
        Assert.Equal(6, Orbs.Length);
        Assert.True(TestGame.Printed("Achievement 37 unlocked"));

        TestGame.Load("TA_GameScene");
        // A second load with a 0.1 second spawn reset and spawn radius 1: the 40 line must be
        // absent at 2 seconds and printed by 3.
        TestGame.Tagged("Managers").GetComponent<TA_Enemy_Manager>().enemySpawnTimer_Reset = 0.1f;
        TestGame.Tagged("Managers").GetComponent<TA_Enemy_Manager>().enemy_SpawnRadius = 1;
        TestGame.Do("wait 2");
        Assert.False(TestGame.Printed("Achievement 40 unlocked"));
        TestGame.Do("wait 1");
        Assert.True(TestGame.Printed("Achievement 40 unlocked"));
    }

    [Fact]
    public void A_spinning_bonus_flies_straight_through_the_centre()
    {
        LoadQuiet();
        TA_Bonus_Behaviour bonus = GameObject.FindGameObjectsWithTag("xp").First().GetComponent<TA_Bonus_Behaviour>();
        // With spawn distance 11 and a spawn at (-6,0), after 1.5 seconds the bonus must have
        // moved right, still be active and hold y 0, a straight line through the centre.
        bonus.bonusSpawnDistance = 11;
        bonus.Spawn_Bonus(new Vector3(-6, 0, 0));
        TestGame.Do("wait 1.5");
        Assert.True(bonus.transform.position.x > -6 && bonus.isBonusActive);
        Assert.Equal(0f, bonus.transform.position.y, 3);
    }

    [Fact]
    public void The_ninth_orb_gets_its_colour()
    {
        LoadQuiet();
        GameObject first = Orbs[0];
        // 24 catches give 1 + 24 / 3 = 9 orbs; the ninth has segment ID 8 and must wear
        // playerObjectColours[8].
        for (int i = 0; i < 24; i++) SendBonus(first.transform.position);
        GameObject ninth = Orbs.Single(o => o.GetComponent<TA_Player_Behaviour>().playerSegment_ID == 8);
        Assert.Equal(Gameplay.playerObjectColours[8], ninth.GetComponent<SpriteRenderer>().color);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void An_enemy_on_an_orb_explodes_every_orb_jitters_the_camera_and_the_results_follow()
    {
        LoadQuiet();
        // (4,-1) is where the lone orb starts, so the enemy lands on it; a tenth of a second later
        // every orb is gone.
        SendEnemy(new Vector3(4, -1, 0));
        TestGame.Do("wait 0.1");
        Assert.False(Gameplay.isPlayerAlive);
        Assert.Empty(Orbs);
        Assert.NotNull(TestGame.Find("DeathExplosion(Clone)"));
        Assert.True(Camera.main.GetComponent<camera_Jitter>().isCameraJitterActive);
        TestGame.Do("wait 2");
        Assert.Equal("Results_Scene", TestGame.Scene);
    }

    [Fact]
    public void An_enemy_across_a_stretched_link_ends_the_game_and_a_short_link_is_safe()
    {
        LoadQuiet();
        // Three bonuses at the start point give two orbs; the first is then dragged to (2.5,-1),
        // and an enemy at (3.2,1) must leave the player alive.
        for (int i = 0; i < 3; i++) SendBonus(new Vector3(4, -1, 0));
        Assert.Equal(2, Orbs.Length);
        TestGame.Do("mouse 3.9 -1", "down 0", "wait 0.1", "mouse 2.5 -1", "wait 0.1", "up 0", "wait 0.1");
        SendEnemy(new Vector3(3.2f, 1, 0));
        TestGame.Do("wait 0.1");
        Assert.True(Gameplay.isPlayerAlive);

        // Dragging on to (-2,-1) stretches the link, and an enemy at (1,-1), expected to lie
        // across it, must end the game.
        TestGame.Do("mouse 2.5 -1", "down 0", "wait 0.1", "mouse -2 -1", "wait 0.1", "up 0", "wait 0.1");
        SendEnemy(new Vector3(1, -1, 0));
        TestGame.Do("wait 0.1");
        Assert.False(Gameplay.isPlayerAlive);
    }

    [Fact]
    public void The_background_fades_from_one_colour_to_the_next()
    {
        LoadQuiet();
        // At 1.9 seconds the camera colour must lie within 0.02, summed over r, g and b, of the
        // midpoint of coloursArray[1] and [2]; alpha is not compared.
        Color[] colours = Camera.main.GetComponent<TA_Background_Behaviour>().coloursArray;
        TestGame.Do("wait 1.9");
        Color half = Color.Lerp(colours[1], colours[2], 0.5f);
        Color now = Camera.main.backgroundColor;
        Assert.True(System.Math.Abs(now.r - half.r) + System.Math.Abs(now.g - half.g) + System.Math.Abs(now.b - half.b) < 0.02f);
    }
}
