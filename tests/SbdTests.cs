/*
 * Plays sbd_GameScene by clicking to drop bombs from the top of the screen. It checks scoring on
 * flowers (tag "target"), the time cost of mines (tag "mine"), the round timer and the results.
 * Game and Sky read tagged objects again on each call. BombOn forces a hit by moving a target
 * under a fresh bomb. Meets and Aim predict where a falling bomb crosses a sideways mover, and the
 * long play test uses them to hit every flower while keeping clear of mines.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SbdTests
{
    static sbd_Gameplay_Manager Game { get { return TestGame.Tagged("Managers").GetComponent<sbd_Gameplay_Manager>(); } }
    static Color Sky { get { return TestGame.Tagged("background").GetComponent<SpriteRenderer>().color; } }

    // Drops a bomb at x = 0 and puts the object just below it, so the two meet within a few frames.
    static void BombOn(GameObject g)
    {
        // The bomb appears at x = 0 near y = 10.5. The object is placed at x = 0.3, y = 9.5, which
        // is just beneath it.
        TestGame.Do("mouse 0 0", "click 0");
        g.transform.position = new Vector3(0.3f, 9.5f, 0);
        TestGame.Do("wait 0.1");
    }

    [Fact]
    public void A_click_drops_a_bomb_that_falls_and_a_miss_costs_nothing()
    {
        TestGame.Load("sbd_GameScene");
        TestGame.Do("mouse 4 0", "click 0");
        Transform bomb = TestGame.Find("Bomb(Clone)").transform;
        // The bomb starts at the clicked x and between y = 10 and 11.
        Assert.Equal(4f, bomb.position.x, 2);
        Assert.InRange(bomb.position.y, 10f, 11f);
        TestGame.Do("wait 0.2");
        // After 0.2 s it has dropped 3 to 4 units, which fits a fall of about 15 per second.
        Assert.InRange(bomb.position.y, 6f, 8f);
        TestGame.Do("wait 1.5");
        Assert.Null(TestGame.Find("Bomb(Clone)"));
        Assert.Equal(0, Game.gameScore);
        // The timer counts down: about 1.7 s in, it reads between 58 and 58.5.
        Assert.InRange(Game.gameTimer, 58f, 58.5f);
        Assert.True(Game.isPerfectGame);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Flowers_come_from_the_right_and_mines_from_the_left_and_leave()
    {
        TestGame.Load("sbd_GameScene");
        TestGame.Do("wait 3.1");
        GameObject[] flowers = GameObject.FindGameObjectsWithTag("target");
        GameObject[] mines = GameObject.FindGameObjectsWithTag("mine");
        // By 3.1 s there are three flowers and one mine. The newest flower enters near x = 18 on
        // the right; the mine enters near x = -10 on the left.
        Assert.Equal(3, flowers.Length);
        Assert.Single(mines);
        Vector3 newest = flowers[2].transform.position, mine = mines[0].transform.position;
        Assert.InRange(newest.x, 18f, 19f);
        Assert.InRange(mine.x, -11f, -9f);
        TestGame.Do("wait 0.5");
        Assert.True(flowers[2].transform.position.x < newest.x - 1f);
        Assert.True(mines[0].transform.position.x > mine.x + 1f);
        // Each object is moved to the far edge from where it started and must be destroyed within
        // 0.1 s.
        flowers[2].transform.position = new Vector3(-19.9f, 0, 0);
        mines[0].transform.position = new Vector3(19.9f, 0, 0);
        TestGame.Do("wait 0.1");
        Assert.True(flowers[2] == null && mines[0] == null);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void A_bomb_on_a_flower_scores_rises_bounces_and_flashes()
    {
        TestGame.Load("sbd_GameScene");
        TestGame.Do("wait 0.1");
        sbd_Target_Behaviour flower = TestGame.Tagged("target").GetComponent<sbd_Target_Behaviour>();
        BombOn(flower.gameObject);
        Assert.True(flower == null);
        // The destroyed flower's C# fields can still be read, so its value and colour are checked
        // after the hit.
        Assert.Equal(flower.value, Game.gameScore);
        Assert.Equal(flower.value.ToString(), TestGame.Find("ScoreValue_Light").GetComponent<Text>().text);
        Assert.Equal(flower.value.ToString(), TestGame.Find("ScoreValue_Shadow").GetComponent<Text>().text);
        Text rising = TestGame.Find("RisingScore_Text").GetComponent<Text>();
        Assert.Equal("+" + flower.value, rising.text);
        Assert.Equal(flower.flowerColour, rising.color);
        // On a hit, the camera zooms in below size 10.4 and the sky turns red.
        Assert.True(Camera.main.orthographicSize < 10.4f);
        Assert.True(Sky.r > 0.7f);
        float y = rising.transform.position.y;
        TestGame.Do("wait 0.5");
        Assert.True(rising.transform.position.y > y);
        TestGame.Do("wait 1");
        Assert.True(rising == null);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void A_bomb_on_a_mine_costs_time_flashes_the_bar_and_loses_the_perfect_game()
    {
        TestGame.Load("sbd_GameScene");
        TestGame.Do("wait 0.1");
        BombOn(TestGame.Tagged("mine"));
        Assert.Null(TestGame.Tagged("mine"));
        // The range covers the short time elapsed plus the time the mine costs.
        Assert.InRange(Game.gameTimer, 54.5f, 55f);
        Assert.True(TestGame.Find("TimerBar_Fill").GetComponent<Image>().color.g < 0.5f);
        Assert.True(Sky.g < 0.4f);
        Assert.False(Game.isPerfectGame);
        Assert.Empty(Engine.Errors);
    }

    // Where a bomb dropped now meets an object moving sideways at some speed: it falls from y = 11 at 15 a second.
    static float Meets(GameObject g, float speed) { Vector3 p = g.transform.position; return p.x + speed * (11 - p.y) / 15; }
    /// <summary>
    /// The flower's moveSpeed is negated to give its x velocity, because flowers travel toward
    /// lower x.
    /// </summary>
    static float Aim(GameObject flower) { return Meets(flower, -flower.GetComponent<sbd_Target_Behaviour>().moveSpeed); }

    [Fact]
    public void Good_play_bombs_each_flower_on_screen_but_not_through_a_mine_and_passes_2000_for_achievement_21()
    {
        TestGame.Load("sbd_GameScene");
        TestGame.Do("wait 0.05");
        HashSet<GameObject> bombed = new HashSet<GameObject>();
        // Each pass waits 0.1 s. The loop ends when the timer runs out, or after 700 passes.
        for (int i = 0; i < 700 && Game.gameTimer > 0; i++)
        {
            GameObject[] mines = GameObject.FindGameObjectsWithTag("mine");
            float[] shots = GameObject.FindGameObjectsWithTag("target")
                .Where(f => Aim(f) < 12 && !mines.Any(m => m.transform.position.y > f.transform.position.y - 1.5f && System.Math.Abs(Meets(m, 3) - Aim(f)) < 1.6f))
                .Where(bombed.Add).Select(Aim).ToArray();
            // The invariant culture keeps a '.' decimal point in the mouse command on any system.
            foreach (float x in shots) TestGame.Do("mouse " + x.ToString(CultureInfo.InvariantCulture) + " 0", "click 0");
            TestGame.Do("wait 0.1");
        }
        Assert.True(Game.gameScore >= 2000, Game.gameScore + " points");
        TestGame.Do("wait 2.1");
        Assert.True(TestGame.Printed("Achievement 21 unlocked"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void The_timer_bar_runs_out_and_the_results_show_the_score_with_achievements()
    {
        TestGame.Load("sbd_GameScene");
        TestGame.Do("wait 6");
        Image bar = TestGame.Find("TimerBar_Fill").GetComponent<Image>();
        // Six seconds into the run, the bar is at 0.9, which is 54 of 60.
        Assert.Equal(0.9f, bar.fillAmount, 2);
        // The timer is cut to 1 s. The bar empties while the scene stays loaded, and Results_Scene
        // follows about 0.2 s later.
        Game.gameTimer = 1f;
        Game.gameScore = 2000;
        TestGame.Do("wait 2.9");
        Assert.Equal("sbd_GameScene", TestGame.Scene);
        Assert.Equal(0f, bar.fillAmount, 2);
        TestGame.Do("wait 0.2");
        Assert.Equal("Results_Scene", TestGame.Scene);
        Assert.Equal(3, PlayerPrefs.GetInt("SelectedGame"));
        Assert.Equal(2000, PlayerPrefs.GetInt("FinalScore"));
        // A FinalTime of 7 matches the 6 s played plus the 1 s left on the timer.
        Assert.Equal(7, PlayerPrefs.GetInt("FinalTime"));
        Assert.True(TestGame.Printed("Achievement 21 unlocked") && TestGame.Printed("Achievement 20 unlocked"));
        Assert.Empty(Engine.Errors);
    }
}
