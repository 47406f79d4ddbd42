using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>TA_GameScene: the orb chain, bonuses, enemies, achievements and the background.</summary>
public class TaTests
{
    static TA_Gameplay_Manager Gameplay { get { return TestGame.Tagged("Managers").GetComponent<TA_Gameplay_Manager>(); } }
    static GameObject[] Orbs { get { return GameObject.FindGameObjectsWithTag("Player"); } }

    // Only bonuses come: the enemy timer is pushed far out.
    static void LoadWithoutEnemies()
    {
        TestGame.Load("TA_GameScene");
        TestGame.Tagged("Managers").GetComponent<TA_Enemy_Manager>().enemySpawnTimer_Reset = 1000;
    }

    [Fact]
    public void Dragging_the_orb_moves_it_and_pressing_empty_space_moves_nothing()
    {
        LoadWithoutEnemies();
        TestGame.Do("wait 0.1", "mouse -4 3", "down 0", "wait 0.2", "mouse -2 2", "wait 0.2", "up 0", "wait 0.1");
        Assert.True(Orbs[0].transform.position == new Vector3(4, -1, 0));

        TestGame.Do("mouse 4 -1", "down 0", "wait 0.1", "mouse 1 2", "wait 0.2", "up 0", "wait 0.1");
        Assert.True(Orbs[0].transform.position == new Vector3(1, 2, 0));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void An_orb_on_the_bonus_lanes_catches_bonuses_grows_and_every_third_catch_adds_a_linked_orb()
    {
        LoadWithoutEnemies();
        TestGame.Do("mouse 4 -1", "down 0", "wait 0.1", "mouse 0 0", "wait 0.1", "up 0");
        float scale = Orbs[0].transform.localScale.x;
        for (int i = 0; i < 120 && Gameplay.gameScore < 30; i++) TestGame.Do("wait 0.5");

        Assert.Equal(30, Gameplay.gameScore);
        Assert.True(Orbs[0].transform.localScale.x > scale);
        Assert.Equal(2, Orbs.Length);
        GameObject linked = Orbs.Single(o => o.GetComponent<TA_Player_Behaviour>().playerSegment_ID == 1);
        Assert.True(linked.GetComponent<TA_Player_Behaviour>().isConnected);
        Assert.Same(Orbs[0], linked.GetComponent<TA_Player_Behaviour>().previousPlayerSegment);
        TestGame.Do("wait 2");
        Assert.Equal("30", TestGame.Find("ScoreText").GetComponent<UnityEngine.UI.Text>().text);
    }
}
