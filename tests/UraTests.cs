using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>ura_GameScene: player missiles and explosions, enemy missiles and UFOs, moons, waves and the end.</summary>
public class UraTests
{
    static GameObject Managers { get { return TestGame.Tagged("Managers"); } }
    static ura_Gameplay_Manager Gameplay { get { return Managers.GetComponent<ura_Gameplay_Manager>(); } }
    static ura_Wave_Controller Waves { get { return Managers.GetComponent<ura_Wave_Controller>(); } }

    static ura_Player_Missile_Behaviour[] FlyingMissiles()
    {
        return GameObject.FindGameObjectsWithTag("missilePlayer").Select(g => g.GetComponent<ura_Player_Missile_Behaviour>()).Where(m => m.missileActive).ToArray();
    }

    [Fact]
    public void A_click_sends_a_missile_to_the_point_and_uses_a_shot_and_with_none_left_does_nothing()
    {
        TestGame.Load("ura_GameScene");
        TestGame.Do("wait 0.5", "mouse 5 5", "click 0", "wait 0.1");

        ura_Player_Missile_Behaviour missile = Assert.Single(FlyingMissiles());
        Assert.True(missile.missileTargetPosition == new Vector3(5, 5, 0));
        Assert.True(missile.transform.position.x > 0 && missile.transform.position.x < 5);
        Assert.True(GameObject.Find("Reticule(Clone)").transform.position == new Vector3(5, 5, 0));
        Assert.True(GameObject.Find("Reticule(Clone)").GetComponent<ura_Reticule_Behaviour>().isVisible);
        Assert.Equal(9, Gameplay.shotsRemaining);
        Assert.True(TestGame.Find("Ammo10").GetComponent<Image>().color.a < 1);
        Assert.Equal(1f, TestGame.Find("Ammo9").GetComponent<Image>().color.a);

        TestGame.Do("wait 1");
        Gameplay.shotsRemaining = 0;
        TestGame.Do("mouse -5 5", "click 0", "wait 0.1");
        Assert.Empty(FlyingMissiles());
        Assert.Equal(0, Gameplay.shotsRemaining);
        Assert.Empty(Engine.Errors);
    }
}
