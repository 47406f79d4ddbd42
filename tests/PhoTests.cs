/*
 * Runs pho_GameScene and checks the phoenix's vertical steering, the life that drains over time
 * and the effects tied to it, fuel pickups, the score, obstacles and the scrolling scenery. Some
 * tests pass a second argument to Load. The timings and heights they assert, such as fuel at y =
 * -0.5 or a death by 7.6 s, go with that argument. Score parses the HUD text, so it checks what is
 * shown on screen rather than a field.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>pho_GameScene: steering, the draining life, fuel, score, obstacles and the scrolling scenery.</summary>
public class PhoTests
{
    static pho_Gameplay_Manager Gameplay { get { return TestGame.Tagged("Managers").GetComponent<pho_Gameplay_Manager>(); } }
    static GameObject Phoenix { get { return TestGame.Find("Phoenix"); } }
    static int Score { get { return int.Parse(TestGame.Find("Score").GetComponent<Text>().text); } }
    static GameObject[] Named(string name) { return Engine.SceneObjects.Where(g => g.name == name).ToArray(); }

    [Fact]
    public void Holding_up_or_down_moves_the_phoenix_and_both_together_leave_it()
    {
        TestGame.Load("pho_GameScene");
        // Holding up and down together cancels out, and the phoenix stays at y = 0.
        TestGame.Do("hold up", "hold down", "wait 0.5");
        Assert.Equal(0, Phoenix.transform.position.y);
        // Half a second of up, followed by a pause, lifts it above y = 2; the same amount of down
        // then brings it more than 2 units lower.
        TestGame.Do("release down", "wait 0.5", "release up", "wait 0.5");
        float y = Phoenix.transform.position.y;
        Assert.True(y > 2);
        TestGame.Do("hold down", "wait 0.5", "release down", "wait 0.5");
        Assert.True(Phoenix.transform.position.y < y - 2);
    }

    [Fact]
    public void Its_life_drains_and_the_music_tint_jitter_and_flames_weaken_with_it()
    {
        TestGame.Load("pho_GameScene", 7);
        AudioSource music = TestGame.Tagged("AudioManager").GetComponent<AudioManager>().musicSource;
        Image tint = TestGame.Find("Screen Tint").GetComponent<Image>();
        camera_Jitter jitter = Camera.main.GetComponent<camera_Jitter>();
        ParticleSystem wings = TestGame.Find("Wings").GetComponent<ParticleSystem>();
        // Readings are taken at 4.5 s and again 3 s later. Life must fall by more than 70 over
        // that gap, which is a drain of over 23 per second.
        TestGame.Do("wait 4.5");
        float life = Phoenix.GetComponent<pho_Phoenix_Behaviour>().lifeValue_Current;
        float volume = music.volume, alpha = tint.color.a, shake = jitter.jitterScale_Position, rate = wings.emission.rateOverTime.constant;
        TestGame.Do("wait 3");
        Assert.True(Phoenix.GetComponent<pho_Phoenix_Behaviour>().lifeValue_Current < life - 70);
        // As life falls, the music plays on but quieter, the tint thickens, the camera shakes
        // harder and the wing particles thin out.
        Assert.True(music.isPlaying && music.volume < volume);
        Assert.True(tint.color.a > alpha);
        Assert.True(jitter.jitterScale_Position > shake);
        Assert.True(wings.emission.rateOverTime.constant < rate);
    }

    [Fact]
    public void Catching_fuel_refills_scores_and_shocks_the_fifteenth_in_a_row_reports_23_and_a_miss_breaks_the_run()
    {
        TestGame.Load("pho_GameScene", 4);
        // Starting at 14 makes the next catch the fifteenth in a row.
        Gameplay.successiveFireCollections = 14;
        TestGame.Do("wait 6.8");
        int score = Score;
        // The fuel at y = -0.5 is present at 6.8 s and collected within the next 0.3 s.
        Assert.Single(Named("fuel(Clone)"), f => f.transform.position.y == -0.5f);
        TestGame.Do("wait 0.3");
        Assert.DoesNotContain(Named("fuel(Clone)"), f => f.transform.position.y == -0.5f);
        Assert.InRange(Phoenix.GetComponent<pho_Phoenix_Behaviour>().lifeValue_Current, 90, 100);
        // The score gain over 0.3 s covers the fuel's points plus the steady rise over time, hence
        // the range 11 to 13.
        Assert.InRange(Score - score, 11, 13);
        Assert.Single(Named("shockwave(Clone)"));
        Assert.Equal(15, Gameplay.successiveFireCollections);
        Assert.True(TestGame.Printed("Achievement 23 unlocked"));

        // The next fuel, at y = -1.5, is missed; it has left the scene, and the run count is back
        // to 0.
        TestGame.Do("wait 3.7");
        Assert.Equal(0, Gameplay.successiveFireCollections);
        Assert.DoesNotContain(Named("fuel(Clone)"), f => f.transform.position.y == -1.5f);
    }

    [Fact]
    public void The_score_rises_while_alive_and_300_reports_achievement_24()
    {
        TestGame.Load("pho_GameScene");
        TestGame.Do("wait 1");
        // The score rises by about 5 per second at the start, so 1 s gives 5 or 6.
        Assert.InRange(Score, 5, 6);
        // Raising the rate lets 5 s pass 300 and trigger achievement 24.
        Gameplay.scoreRateChange = 120;
        TestGame.Do("wait 5");
        Assert.InRange(Score, 300, 310);
        Assert.True(TestGame.Printed("Achievement 24 unlocked"));
    }

    [Fact]
    public void An_obstacle_or_life_at_zero_ends_the_flight_and_Results_follows_with_the_score()
    {
        // With this argument an obstacle destroys the phoenix by 7.6 s and leaves its death effect
        // behind.
        TestGame.Load("pho_GameScene", 5);
        TestGame.Do("wait 7.6");
        Assert.Null(Phoenix);
        Assert.Single(Named("phoenix death(Clone)"));
        int score = Score;
        TestGame.Do("wait 2");
        Assert.Equal("Results_Scene", TestGame.Scene);
        // Results_Scene receives the HUD score shown at death and this game's id, 13.
        Assert.Equal(score, PlayerPrefs.GetInt("FinalScore"));
        Assert.Equal(13, PlayerPrefs.GetInt("SelectedGame"));

        // With this argument life reaches zero first. The phoenix object remains, but its collider
        // is disabled and its flames have stopped.
        TestGame.Load("pho_GameScene", 7);
        TestGame.Do("wait 8.1");
        Assert.False(Gameplay.isPlayerAlive);
        Assert.False(Phoenix.GetComponent<CircleCollider2D>().enabled);
        Assert.False(TestGame.Find("Flames").GetComponent<ParticleSystem>().isPlaying);
        TestGame.Do("wait 2");
        Assert.Equal("Results_Scene", TestGame.Scene);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Scenery_and_clouds_scroll_past_and_go_off_screen()
    {
        TestGame.Load("pho_GameScene");
        TestGame.Do("wait 0.1");
        // This picks a scenery piece already left of x = -9.5 at 0.1 s.
        GameObject first = Engine.SceneObjects.First(g => g.GetComponent<pho_Background_Movement>() != null && g.transform.position.x < -9.5f);
        GameObject cloud = Named("cloud(Clone)").Single();
        float cloudX = cloud.transform.position.x;
        TestGame.Do("wait 0.6");
        // Unity's == treats a destroyed object as null, so this checks that the piece was
        // destroyed after scrolling off.
        Assert.True(first == null);
        Assert.True(cloud.transform.position.x < cloudX - 1.5f);
        // Every scenery piece that remains has x above -11.
        Assert.True(Engine.SceneObjects.Where(g => g.GetComponent<pho_Background_Movement>() != null).All(g => g.transform.position.x > -11));
    }
}
