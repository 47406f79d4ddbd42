/*
 * Tests the virus game in two scenes: Panic, which holds 77 viruses by 0.1 s, and Viral, which
 * adds viruses over time up to numberOfVirus_Max. A virus's level is read from its sprite name,
 * raised by calling TriggerMutation directly, and brought back down by moving the pointer onto the
 * virus and clicking. The tests then check the score, the effects, the printed achievements and
 * the results saved in PlayerPrefs.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GvTests
{
    static GameObject[] Viruses() { return GameObject.FindGameObjectsWithTag("virus"); }
    /// <summary>
    /// Reads the sixth character of the sprite name as a digit; for example, '2' - '0' gives level
    /// 2.
    /// </summary>
    static int Level(GameObject v) { return v.GetComponent<SpriteRenderer>().sprite.name[5] - '0'; }
    static T Managers<T>() where T : Component { return TestGame.Tagged("Managers").GetComponent<T>(); }

    static void Click(GameObject v)
    {
        TestGame.Do(string.Format(CultureInfo.InvariantCulture, "mouse {0} {1}", v.transform.position.x, v.transform.position.y), "click 0");
    }

    /// <summary>
    /// Mutates the virus at index 10 of the current tag search, so at least 11 viruses must exist,
    /// as in the Panic scene.
    /// </summary>
    static GameObject Mutated(int times)
    {
        GameObject v = Viruses()[10];
        for (int i = 0; i < times; i++) v.GetComponent<gv_VirusBehaviour>().TriggerMutation();
        return v;
    }

    [Fact]
    public void Viruses_stand_in_a_grid_or_drop_in_and_twitch()
    {
        TestGame.Load("gv_GameScene_Panic");
        TestGame.Do("wait 0.1");
        Assert.Equal(77, Viruses().Length);
        // Keys each virus by rounded x times 10 plus rounded y, so (2, 3) gives 23; 77 distinct
        // keys means no two viruses share a cell.
        Assert.Equal(77, Viruses().Select(v => Mathf.RoundToInt(v.transform.position.x) * 10 + Mathf.RoundToInt(v.transform.position.y)).Distinct().Count());

        TestGame.Load("gv_GameScene_Viral");
        // With the cap at 3, the Viral scene holds two viruses after 0.6 s and three after 4 s,
        // all with y between -1 and 2.
        Managers<gv_VirusManager>().numberOfVirus_Max = 3;
        TestGame.Do("wait 0.6");
        Assert.Equal(2, Viruses().Length);
        TestGame.Do("wait 3.4");
        Assert.Equal(3, Viruses().Length);
        Assert.All(Viruses(), v => Assert.InRange(v.transform.position.y, -1f, 2f));
        bool twitched = false;
        for (int i = 0; i < 120; i++) { Engine.Step(); twitched |= Viruses().Any(v => v.GetComponent<Rigidbody2D>().velocity.y > 0); }
        Assert.True(twitched);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Mutation_ticks_raise_a_random_virus_and_shorten_the_interval()
    {
        TestGame.Load("gv_GameScene_Panic");
        Managers<gv_VirusManager>().virusMutationTimerStart = 1f;
        TestGame.Do("wait 2.2");
        // Ticks at 1, 1.5 and 2 s: the interval shrinks by 0.5 to its minimum.
        Assert.Equal(3, Viruses().Sum(Level));
        GameObject v = Viruses().First(x => Level(x) == 1);
        Assert.Equal(v.GetComponent<gv_VirusBehaviour>().virusElements[1].virusColour, v.GetComponent<SpriteRenderer>().color);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Clicking_a_mutated_virus_pops_it_back()
    {
        TestGame.Load("gv_GameScene_Panic");
        TestGame.Do("wait 0.1");
        // Two mutations and a click give a score of 20, an enlarged Score text, a pop effect, a
        // camera size below 5 and a virus back at level 0. A second click at level 0 adds nothing.
        GameObject v = Mutated(2);
        Click(v);
        Assert.Equal(20, Managers<gv_GameplayManager>().gameScoreCurrent);
        Text score = TestGame.Find("Score").GetComponent<Text>();
        Assert.Equal("20", score.text);
        Assert.True(score.fontSize > 40);
        Assert.NotNull(TestGame.Find("pop(Clone)"));
        Assert.True(Camera.main.orthographicSize < 5f);
        Assert.Equal(0, Level(v));
        Click(v);
        Assert.Equal(20, Managers<gv_GameplayManager>().gameScoreCurrent);

        TestGame.Load("gv_GameScene_Viral");
        Managers<gv_VirusManager>().numberOfVirus_Max = 1;
        TestGame.Do("wait 2");
        // With the counter preset to 39, popping one more mutated virus prints achievement 16 and
        // sends that virus above y 8.5.
        Managers<gv_GameplayManager>().poppedVirusCounter = 39;
        v = Viruses()[0];
        v.GetComponent<gv_VirusBehaviour>().TriggerMutation();
        Click(v);
        Assert.True(v.transform.position.y > 8.5f);
        Assert.True(TestGame.Printed("Achievement 16 unlocked"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Four_fully_evolved_viruses_report_the_achievement()
    {
        TestGame.Load("gv_GameScene_Panic");
        TestGame.Do("wait 0.1");
        for (int i = 0; i < 4; i++)
        {
            Assert.False(TestGame.Printed("Achievement 17 unlocked"));
            // Viruses 0, 5, 10 and 15 get three mutations each; achievement 17 may print only
            // after the fourth is done.
            for (int m = 0; m < 3; m++) Viruses()[i * 5].GetComponent<gv_VirusBehaviour>().TriggerMutation();
        }
        Assert.True(TestGame.Printed("Achievement 17 unlocked"));
    }

    [Fact]
    public void A_fully_evolved_virus_bursts_and_ends_the_game()
    {
        TestGame.Load("gv_GameScene_Panic");
        TestGame.Do("wait 1");
        // One mutation and a pop score 10. Mutated(4) then brings a virus to full evolution, which
        // ends the outbreak at once, grows a shockwave past scale 2 within 0.5 s and leaves
        // between 1 and 72 viruses.
        Click(Mutated(1));
        Managers<gv_GameplayManager>().gameover_DelayTimer = 1f;
        Mutated(4);
        Assert.False(Managers<gv_VirusManager>().virusOutbreakActive);
        TestGame.Do("wait 0.5");
        Assert.True(TestGame.Find("shockwave(Clone)").transform.localScale.x > 2f);
        Assert.InRange(Viruses().Length, 1, 72);
        TestGame.Do("wait 0.6");
        // With gameover_DelayTimer at 1 s, the results scene follows and saves FinalScore 10 and
        // FinalTime 1.
        Assert.Equal("Results_Scene", TestGame.Scene);
        Assert.Equal(10, PlayerPrefs.GetInt("FinalScore"));
        Assert.Equal(1, PlayerPrefs.GetInt("FinalTime"));
        Assert.Empty(Engine.Errors);
    }
}
