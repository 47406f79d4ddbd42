/*
 * Exercises the ww ring-runner scenes, where the player circles the origin on a ring of radius 5
 * or 9. Each test loads a scene with a second argument, waits or clicks through TestGame, and
 * reads positions in polar form. Angle and Radius turn a world position into degrees and distance
 * from the origin. Active drops tagged objects parked at x -40 or below. ToNextObstacle combines
 * these to predict when the player reaches the next obstacle on its own ring, and the jump tests
 * use that to time their clicks.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>ww_GameScene_Jump and ww_GameScene_Flip: the ring run, jump, flip, finish line, bonuses and death.</summary>
public class WwTests
{
    static ww_Gameplay_Manager Gameplay { get { return TestGame.Tagged("Managers").GetComponent<ww_Gameplay_Manager>(); } }
    static GameObject Player { get { return TestGame.Tagged("Player"); } }
    /// <summary>
    /// Atan2 gives degrees in -180..180; the point (0, -5) maps to -90.
    /// </summary>
    static float Angle(Vector3 p) { return Mathf.Atan2(p.y, p.x) * Mathf.Rad2Deg; }
    static float Radius(Vector3 p) { return new Vector2(p.x, p.y).magnitude; }
    static GameObject[] Active(string tag)
    {
        // Objects at x -40 or below are treated as inactive; the start test expects none above
        // that line before spawning begins.
        return GameObject.FindGameObjectsWithTag(tag).Where(o => o.transform.position.x > -40).ToArray();
    }

    [Fact]
    public void Start_player_runs_round_from_the_bottom_and_obstacles_appear_on_both_rings()
    {
        TestGame.Load("ww_GameScene_Jump", 2);
        TestGame.Do("wait 0.1");
        Vector3 start = Player.transform.position;
        float radius = Player.GetComponent<ww_Player_Movement>().startRadius;
        Assert.True((radius == 5 || radius == 9) && System.Math.Abs(Radius(start) - radius) < 0.01f);
        // The player starts just off the bottom of its ring: y below -4.9 and x nonzero but within
        // 1 of centre.
        Assert.True(start.y < -4.9f && start.x != 0 && System.Math.Abs(start.x) < 1);
        Assert.Equal("Tap!", TestGame.Find("Hint Text").GetComponent<Text>().text);
        Assert.Empty(Active("obstacle"));

        TestGame.Do("wait 1");
        // One second moves the player 60 degrees in its direction of travel, checked to one
        // decimal place.
        Assert.Equal(Angle(start) + 60 * Player.GetComponent<ww_Player_Movement>().playerMove_Direction, Angle(Player.transform.position), 1);
        TestGame.Do("wait 2");
        GameObject[] obstacles = Active("obstacle");
        Assert.Contains(obstacles, o => System.Math.Abs(Radius(o.transform.position) - 5) < 0.01f);
        Assert.Contains(obstacles, o => System.Math.Abs(Radius(o.transform.position) - 9) < 0.01f);
        // Each active obstacle is paired with one active obstacleeffect.
        Assert.Equal(obstacles.Length, Active("obstacleeffect").Length);
        Assert.Empty(Engine.Errors);
    }

    // Seconds from now until the player reaches the nearest obstacle ahead on its ring.
    static float ToNextObstacle()
    {
        ww_Player_Movement pm = Player.GetComponent<ww_Player_Movement>();
        float a = Angle(Player.transform.position);
        // Takes the angle difference in the direction of travel, adds 720 so the modulo stays
        // nonnegative, and divides by the speed. Player at -90, obstacle at -30, direction +1: (60
        // + 720) % 360 = 60 degrees, or 1 s at speed 60. Min throws if no obstacle lies on the
        // player's ring.
        return Active("obstacle").Where(o => System.Math.Abs(Radius(o.transform.position) - pm.startRadius) < 0.01f)
            .Min(o => ((Angle(o.transform.position) - a) * pm.playerMove_Direction + 720) % 360) / pm.playerMove_Speed;
    }

    [Fact]
    public void Jump_a_click_clears_an_obstacle_that_otherwise_kills()
    {
        TestGame.Load("ww_GameScene_Jump", 2);
        TestGame.Do("wait 3.05");
        float ahead = ToNextObstacle();
        // Waiting 0.3 s past arrival without a click lets the obstacle kill the player.
        TestGame.Do("wait " + (ahead + 0.3f).ToString(System.Globalization.CultureInfo.InvariantCulture));
        Assert.Null(Player);

        TestGame.Load("ww_GameScene_Jump", 2);
        // Reloads with the same second argument and reuses ahead from the first run, then clicks
        // 0.5 s before the obstacle is reached.
        TestGame.Do("wait 3.05", "wait " + (ahead - 0.5f).ToString(System.Globalization.CultureInfo.InvariantCulture), "click 0");
        Assert.Equal("clipJump", TestGame.Tagged("AudioManager").GetComponent<AudioManager>().efxSource.clip.name);
        TestGame.Do("wait 0.5");
        // Mid-jump, the player is more than 2 units off its ring and rotated to within 1.5 degrees
        // of the camera.
        Assert.True(System.Math.Abs(Radius(Player.transform.position) - Player.GetComponent<ww_Player_Movement>().startRadius) > 2);
        Assert.InRange(Player.transform.eulerAngles.z - Camera.main.transform.eulerAngles.z, -1.5f, 1.5f);
        TestGame.Do("wait 0.7");
        Assert.True(Gameplay.isPlayerAlive);
        Assert.True(ToNextObstacle() > 0.5f);
    }

    [Fact]
    public void Jump_clears_an_obstacle_near_a_diagonal_on_the_outer_ring()
    {
        TestGame.Load("ww_GameScene_Jump", 22);
        TestGame.Do("wait 3.05");
        Assert.Equal(9, Player.GetComponent<ww_Player_Movement>().startRadius);
        float ahead = ToNextObstacle();
        TestGame.Do("wait " + (ahead - 0.5f).ToString(System.Globalization.CultureInfo.InvariantCulture), "click 0", "wait 0.5");
        // The angle taken modulo 90 lies within 12 degrees of 45, so the jump happens near a
        // diagonal; -135 gives (225) % 90 = 45.
        Assert.InRange((Angle(Player.transform.position) + 360) % 90, 33, 57);
        TestGame.Do("wait 0.6");
        Assert.True(Gameplay.isPlayerAlive);
    }

    [Fact]
    public void Flip_a_click_moves_the_player_to_the_other_ring_and_the_next_back()
    {
        TestGame.Load("ww_GameScene_Flip", 2);
        // Starting the flip counter at 28 makes the two clicks below enough to report achievement
        // 13.
        Gameplay.flipCounterForAchievement = 28;
        TestGame.Do("wait 0.3");
        float r0 = Player.GetComponent<ww_Player_Movement>().startRadius;
        AudioSource efx = TestGame.Tagged("AudioManager").GetComponent<AudioManager>().efxSource;
        TestGame.Do("click 0");
        Assert.Equal(r0 == 5 ? "clipFlipUp" : "clipFlipDown", efx.clip.name);
        TestGame.Do("wait 0.3");
        // 14 - r0 swaps the rings: radius 5 becomes 9, and 9 becomes 5.
        Assert.Equal(14 - r0, Radius(Player.transform.position), 2);
        TestGame.Do("click 0", "wait 0.3");
        Assert.Equal(r0, Radius(Player.transform.position), 2);
        Assert.Equal(0, Camera.main.transform.eulerAngles.z);
        Assert.True(TestGame.Printed("Achievement 13 unlocked"));
    }

    [Fact]
    public void Passing_the_finish_line_scores_changes_the_theme_and_flashes_the_line()
    {
        TestGame.Load("ww_GameScene_Jump", 4);
        ww_Background_Manager bm = TestGame.Tagged("Managers").GetComponent<ww_Background_Manager>();
        TestGame.Do("wait 2.8");
        // With this load the finish line is crossed between 2.8 s and 3.0 s. Crossing it adds one
        // point and moves colourChoice to a new theme.
        int score = Gameplay.gameScore, theme = bm.colourChoice;
        TestGame.Do("wait 0.2");
        Assert.Equal(score + 1, Gameplay.gameScore);
        Assert.NotEqual(theme, bm.colourChoice);
        ww_World_Attributes now = TestGame.Tagged("Managers").GetComponent<ww_World_Database>().backgroundElements[bm.colourChoice];
        Assert.Equal(now.background_Colour, TestGame.Find("Background").GetComponent<SpriteRenderer>().color);
        Assert.Equal(now.player_Colour, Player.GetComponent<SpriteRenderer>().color);
        Assert.Equal(now.bonus_Colour, TestGame.Tagged("xp").GetComponent<SpriteRenderer>().color);
        GameObject line = TestGame.Find("Finish Line");
        // Right after the crossing the line shows a flash colour, and 0.5 s later it has settled
        // on the theme's foreground colour.
        Assert.NotEqual(now.foreground_Colour, line.GetComponent<SpriteRenderer>().color);
        TestGame.Do("wait 0.5");
        Assert.Equal(now.foreground_Colour, line.GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void Touching_a_bonus_scores_and_removes_it_and_the_fifth_in_Jump_reports_achievement_12()
    {
        TestGame.Load("ww_GameScene_Jump", 17);
        TestGame.Do("wait 0.8");
        Assert.Equal(1, Gameplay.gameScore);
        Assert.Equal(11, GameObject.FindGameObjectsWithTag("xp").Length);
        Assert.False(TestGame.Printed("Achievement 12"));
        TestGame.Do("wait 3.8");
        // Bonuses in Jump count toward achievement 12, which is printed once the fifth bonus has
        // been collected.
        Assert.Equal(5, Gameplay.bonusCounterForAchievement);
        Assert.True(TestGame.Printed("Achievement 12 unlocked"));
    }

    [Fact]
    public void Touching_an_obstacle_explodes_spins_the_camera_and_ends_in_Results_with_the_score()
    {
        TestGame.Load("ww_GameScene_Jump", 1);
        TestGame.Do("wait 3.2");
        Assert.Null(Player);
        Assert.NotNull(TestGame.Find("explosion(Clone)"));
        Assert.False(TestGame.Find("Score").GetComponent<Text>().enabled);
        Vector3 cam = Camera.main.transform.position;
        float turn = Camera.main.transform.eulerAngles.z;
        // A click after death does not restart the run. Within a second the camera moves, turns
        // 100 to 105 degrees and zooms in below size 9, and the next second moves to Results.
        TestGame.Do("click 0", "wait 1");
        Assert.NotEqual(cam, Camera.main.transform.position);
        Assert.InRange((Camera.main.transform.eulerAngles.z - turn + 360) % 360, 100, 105);
        Assert.True(Camera.main.orthographicSize < 9);
        Assert.Equal("ww_GameScene_Jump", TestGame.Scene);
        TestGame.Do("wait 1");
        Assert.Equal("Results_Scene", TestGame.Scene);
        Assert.Equal(4, PlayerPrefs.GetInt("FinalScore"));
        Assert.Equal(9, PlayerPrefs.GetInt("SelectedGame"));
        Assert.Empty(Engine.Errors);
    }
}
