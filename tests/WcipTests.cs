/*
 * Drives the wcip game scenes by loading a scene, stepping frames or running scripted waits, taps
 * and holds through TestGame, then asserting on the managers, attackers and defender it finds by
 * tag. The static properties query the scene again on every read, so they see objects spawned or
 * destroyed since the last access. The helpers clear a wave, read the defender's life-icon alphas
 * and drop an attacker bullet onto the defender. Every test loads its own scene before anything
 * else, and most end by asserting that Engine logged no errors.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The wcip scenes' jobs: Peace's formation, defender, waves and lives, Broken's glitches, Legion's keyboard attackers.</summary>
public class WcipTests
{
    static GameObject Managers { get { return TestGame.Tagged("Managers"); } }
    static wcip_Gameplay_Manager Game { get { return Managers.GetComponent<wcip_Gameplay_Manager>(); } }
    static wcip_Attacker_Manager Formation { get { return TestGame.Tagged("AttackerManager").GetComponent<wcip_Attacker_Manager>(); } }
    /// <summary>
    /// The Legion test expects this array to come back in the same order as the key binds, q first.
    /// </summary>
    static GameObject[] Attackers { get { return GameObject.FindGameObjectsWithTag("Attacker"); } }
    static wcip_Defender_Behaviour Defender { get { return TestGame.Tagged("Defender").GetComponent<wcip_Defender_Behaviour>(); } }
    static string Text(string name) { return TestGame.Find(name).GetComponent<Text>().text; }

    // Kills every attacker, then lets the formation see that its wave is cleared.
    static void ClearFormation()
    {
        // Destroyed attackers keep the Attacker tag and stay findable (the Legion tests later
        // count and revive them). CheckAttackerCount is called directly so wave completion is
        // settled now, before any frame runs.
        foreach (GameObject a in Attackers) a.GetComponent<wcip_Attacker_Behaviour>().Destroy_Attacker();
        Formation.CheckAttackerCount();
    }

    /// <summary>
    /// Returns one alpha per child of the defender, in child order; after one hit in Peace the
    /// result is [1, 1, 0].
    /// </summary>
    static float[] LifeAlphas(wcip_Defender_Behaviour d)
    {
        return Enumerable.Range(0, d.transform.childCount).Select(i => d.transform.GetChild(i).GetComponent<SpriteRenderer>().color.a).ToArray();
    }

    static void ShootDefender(wcip_Defender_Behaviour defender)
    {
        // Borrows the bullet prefab from the first tagged attacker, so at least one attacker must
        // exist. The bullet spawns 1.5 units above the defender, and the 0.2 s wait lets it fall
        // and hit before the caller checks lives.
        Object.Instantiate(Attackers[0].GetComponent<wcip_Attacker_Behaviour>().attackerBulletPrefab, defender.transform.position + new Vector3(0, 1.5f, 0), Quaternion.identity);
        TestGame.Do("wait 0.2");
    }

    [Fact]
    public void Peace_the_formation_steps_drops_speeds_up_and_fires()
    {
        TestGame.Load("wcip_GameScene_Peace");
        // Six seconds lets the full 28-attacker formation appear before the count.
        TestGame.Do("wait 6");
        Assert.Equal(28, Attackers.Length);
        Transform formation = Formation.transform;
        List<int> steps = new List<int>();
        int frame = 0, dropFrame = -1;
        Vector3 last = formation.position;
        // Runs at most 900 frames and stops once a drop has been seen and three horizontal steps
        // have come after it.
        for (; frame < 900 && (dropFrame < 0 || steps.Count(f => f > dropFrame) < 3); frame++)
        {
            Engine.Step();
            // Only the first downward move is recorded as the drop. A frame where x changes is
            // logged as a step, and a later drop with no x change is ignored.
            if (formation.position.y < last.y && dropFrame < 0) dropFrame = frame;
            else if (formation.position.x != last.x) steps.Add(frame);
            last = formation.position;
        }
        Assert.True(dropFrame > 0 && formation.position.y == -1);
        // before is the gap between the first two steps and after is the gap between the last two,
        // both taken after the drop. For example, 30 frames against 24 frames passes.
        int before = steps[1] - steps[0], after = steps[steps.Count - 1] - steps[steps.Count - 2];
        Assert.True(after < before, before + " frames a step before the drop, " + after + " after");
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("attackerBullet"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Peace_the_defender_moves_and_shoots_with_a_cooldown()
    {
        TestGame.Load("wcip_GameScene_Peace");
        // The second ctrl tap falls inside the shot cooldown, so only one defender bullet exists.
        TestGame.Do("wait 7", "tap left ctrl", "tap left ctrl");
        Assert.Single(GameObject.FindGameObjectsWithTag("defenderBullet"));
        // Steps up to 90 frames until the bullet scores. One hit is worth 10 here and leaves 27 of
        // the 28 attackers alive and visible.
        for (int i = 0; i < 90 && Game.gameScore_Current == 0; i++) Engine.Step();
        Assert.Equal(10, Game.gameScore_Current);
        Assert.Equal("10", Text("Score"));
        // The hit shrinks the camera's orthographic size below 12 for a moment.
        Assert.True(Camera.main.orthographicSize < 12f);
        Assert.Equal(27, Attackers.Count(a => a.GetComponent<SpriteRenderer>().enabled && a.GetComponent<wcip_Attacker_Behaviour>().isAttackerAlive));
        TestGame.Do("hold right", "wait 0.5", "release right");
        Assert.True(Defender.transform.position.x > 1f);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Peace_a_cleared_formation_brings_the_notice_and_a_faster_wave()
    {
        TestGame.Load("wcip_GameScene_Peace");
        TestGame.Do("wait 6.1");
        // Setting wave 4 before the clear makes the next wave 5, which the notice text, the wave
        // label and the logged timing line all show.
        Game.waveNumber_Current = 4;
        ClearFormation();
        Assert.True(Game.waveComplete);
        Assert.Equal(Vector3.zero, Formation.transform.position);
        Assert.Equal("Wave 5", Text("WaveNotice"));
        Assert.Equal("5", Text("Wave"));
        TestGame.Do("wait 0.6");
        // After 0.6 s the notice has been moved to its parked spot at (0, 100, 0).
        Assert.Equal(new Vector3(0, 100, 0), TestGame.Find("WaveNotice").transform.localPosition);
        TestGame.Do("wait 3");
        Assert.All(Attackers, a => Assert.True(a.GetComponent<SpriteRenderer>().enabled));
        Assert.True(TestGame.Printed("Wave: 5  ---  MOVE..   Min: 0.1  :  Max: 0.6  :  Reset: 0.4"));
        Assert.True(TestGame.Printed("Achievement 33 unlocked"));
    }

    [Fact]
    public void Peace_a_wave_notice_on_its_last_loop_completes()
    {
        TestGame.Load("wcip_GameScene_Peace");
        ui_ObjectMover notice = TestGame.Find("WaveNotice").GetComponent<ui_ObjectMover>();
        // With one loop and destroyOnCompletion, the notice object is removed once it finishes its
        // single move, so Find returns null.
        notice.numberOfLoops = 1;
        notice.destroyOnCompletion = true;
        TestGame.Do("wait 6.1");
        ClearFormation();
        TestGame.Do("wait 0.6");
        Assert.Null(TestGame.Find("WaveNotice"));
    }

    [Fact]
    public void Peace_the_formation_never_steps_faster_than_the_minimum_interval()
    {
        TestGame.Load("wcip_GameScene_Peace");
        TestGame.Do("wait 6.1");
        // Clearing from wave 9 starts wave 10, whose step interval sits near the lower bound.
        Game.waveNumber_Current = 9;
        ClearFormation();
        TestGame.Do("wait 3");
        // Wave 10 steps every 0.15 s, one descent from the 0.1 s minimum.
        Transform formation = Formation.transform;
        Vector3 last = formation.position;
        int drops = 0, lastStep = 0, shortest = int.MaxValue;
        for (int frame = 0; frame < 600 && drops < 3; frame++)
        {
            Engine.Step();
            if (formation.position.y < last.y) drops++;
            // Any position change counts, drops included. The first gap is measured from frame 0,
            // because lastStep starts at 0.
            if (formation.position != last) { shortest = System.Math.Min(shortest, frame - lastStep); lastStep = frame; }
            last = formation.position;
        }
        Assert.Equal(3, drops);
        // Six frames is the smallest gap allowed between any two moves of the formation.
        Assert.True(shortest >= 6, shortest + " frames between steps");
    }

    [Fact]
    public void Peace_hits_cost_lives_then_the_results_follow()
    {
        TestGame.Load("wcip_GameScene_Peace");
        TestGame.Do("wait 1");
        // A known score makes the FinalScore handed to the results scene checkable as 70.
        Game.gameScore_Current = 70;
        Vector3 scoreAt = TestGame.Find("Score").transform.localPosition;
        ShootDefender(Defender);
        Assert.Equal(2, Defender.defender_Lives);
        Assert.Equal(new[] { 1f, 1f, 0f }, LifeAlphas(Defender));
        // A hit changes the background away from this dark colour and shifts the score text, both
        // checked right after the first shot.
        Assert.NotEqual(new Color(0.05f, 0.05f, 0.15f, 1f), TestGame.Find("Background").GetComponent<SpriteRenderer>().color);
        Assert.NotEqual(scoreAt, TestGame.Find("Score").transform.localPosition);
        ShootDefender(Defender);
        ShootDefender(Defender);
        // The third hit uses the last life, so the defender object is gone and isPlayerDead is
        // set.
        Assert.Null(TestGame.Tagged("Defender"));
        Assert.True(Game.isPlayerDead);
        TestGame.Do("wait 2.1");
        Assert.Equal("Results_Scene", TestGame.Scene);
        Assert.Equal(70, PlayerPrefs.GetInt("FinalScore"));
        // Peace reports SelectedGame 6; Legion reports 7 further down.
        Assert.Equal(6, PlayerPrefs.GetInt("SelectedGame"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Broken_glitches_from_10_s_and_t_toggles_the_defender()
    {
        TestGame.Load("wcip_GameScene_Broken");
        // One step runs the scene's start-up so the defender renderer and glitch manager exist
        // before t is tapped.
        Engine.Step();
        SpriteRenderer defender = Defender.GetComponent<SpriteRenderer>();
        TestGame.Do("tap t");
        Assert.False(defender.enabled);
        // One step plus 9.8 s stays under the 10 s mark, so no glitch has touched the sprites yet.
        TestGame.Do("tap t", "wait 9.8");
        Assert.True(defender.enabled);
        Assert.All(Attackers, a => Assert.Equal("attacker", a.GetComponent<SpriteRenderer>().sprite.name));
        // A 0.1 s reset makes glitches come fast enough for all five kinds to show within 150
        // frames.
        Managers.GetComponent<wcip_Glitch_Manager>().glitchTimer_Reset = 0.1f;
        HashSet<string> seen = new HashSet<string>();
        for (int i = 0; i < 150; i++)
        {
            Engine.Step();
            if (!defender.enabled) seen.Add("invisible");
            foreach (GameObject a in Attackers)
            {
                if (a.GetComponent<SpriteRenderer>().sprite.name != "attacker") seen.Add("sprite");
                if (a.transform.rotation.eulerAngles.z != 0) seen.Add("rotation");
                if (a.GetComponent<simpleColourFlash>().idleColour != Color.white) seen.Add("colour");
            }
            if (Text("WaveNotice") != "Wave " + Game.waveNumber_Current) seen.Add("notice");
        }
        // The seen set is sorted so the comparison does not depend on the order in which glitches
        // appeared.
        Assert.Equal(new[] { "colour", "invisible", "notice", "rotation", "sprite" }, seen.OrderBy(s => s));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Legion_keys_fire_attackers_at_defenders_the_game_flies_wave_by_wave()
    {
        TestGame.Load("wcip_GameScene_Legion");
        Engine.Step();
        // The key labels, joined in Attackers order, must spell the keyboard rows.
        Assert.Equal("qwertyuiopasdfghjklzxcvbnm", string.Concat(Attackers.Select(a => a.GetComponent<wcip_Attacker_Behaviour>().attacker_KeyBind_Text.GetComponent<TextMesh>().text)));
        int turns = 0, shots = 0;
        // Watches the computer-driven defender for 366 frames. dx keeps the last nonzero
        // horizontal step, so a step against it counts as a turn: +0.1 followed by -0.1 gives a
        // negative product.
        for (float f = 0, x = Defender.transform.position.x, dx = 0; f < 366; f++, Engine.Step())
        {
            float step = Defender.transform.position.x - x;
            if (step * dx < 0) turns++;
            if (step != 0) dx = step;
            x = Defender.transform.position.x;
            // Only defender bullets exactly at y = -10 are counted, so each shot is counted while
            // it sits at that height.
            shots += GameObject.FindGameObjectsWithTag("defenderBullet").Count(b => b.transform.position.y == -10);
        }
        Assert.True(turns > 0 && shots > 1, turns + " turns, " + shots + " shots");
        GameObject q = Attackers[0];
        TestGame.Do("tap q");
        // Tapping q fires an attacker bullet from the x of Attackers[0], the attacker bound to q.
        Assert.Contains(GameObject.FindGameObjectsWithTag("attackerBullet"), b => b.transform.position.x == q.transform.position.x);

        Game.waveNumber_Current = 4;
        ShootDefender(Defender);
        // In Legion a hit on the defender scores for the attackers: one hit at wave 4 gives 5.
        Assert.Equal(5, Game.gameScore_Current);
        Defender.defender_Lives = 1;
        // With one life left, this hit raises the score to 60, advances the label to wave 5 and
        // prints achievements 14 and 15.
        ShootDefender(Defender);
        Assert.Equal(60, Game.gameScore_Current);
        Assert.Equal("5", Text("Wave"));
        Assert.True(TestGame.Printed("Achievement 14 unlocked"));
        Assert.True(TestGame.Printed("Achievement 15 unlocked"));
        GameObject y = Attackers[5];
        y.GetComponent<wcip_Attacker_Behaviour>().Destroy_Attacker();
        TestGame.Do("wait 3");
        Assert.Equal(5, GameObject.FindGameObjectsWithTag("Defender").Length);
        // After the 3 s wave change, the attacker destroyed just before it is alive and visible
        // again, five defenders stand, and a spawn effect exists.
        Assert.True(y.GetComponent<wcip_Attacker_Behaviour>().isAttackerAlive && y.GetComponent<SpriteRenderer>().enabled);
        Assert.NotNull(TestGame.Find("spawnEffect(Clone)"));

        // Clearing every attacker in Legion leads to the results scene with SelectedGame 7.
        ClearFormation();
        TestGame.Do("wait 2.1");
        Assert.Equal("Results_Scene", TestGame.Scene);
        Assert.Equal(7, PlayerPrefs.GetInt("SelectedGame"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Legion_a_revive_with_every_dead_attacker_off_screen_goes_on()
    {
        TestGame.Load("wcip_GameScene_Legion");
        TestGame.Do("wait 6.1");
        // Steps up to 1500 frames until the formation has drifted to x = -5 or further left.
        for (int i = 0; i < 1500 && Formation.transform.position.x > -5; i++) Engine.Step();
        Defender.defender_Lives = 1;
        ShootDefender(Defender);
        TestGame.Do("wait 2");
        // Only q, a and z, now past the left margin, are dead when the revive comes.
        foreach (GameObject a in Attackers)
        {
            wcip_Attacker_Behaviour b = a.GetComponent<wcip_Attacker_Behaviour>();
            // Only q, a and z stay dead; any other attacker that is dead is re-enabled, so the
            // count checked below is exactly three.
            if ("qaz".Contains(b.keyBind)) b.Destroy_Attacker();
            else if (!b.isAttackerAlive) b.Enable_Attacker();
        }
        TestGame.Do("wait 1.1");
        Assert.False(Game.waveComplete);
        // The revive goes ahead with two defenders and leaves the wave incomplete, even though all
        // three dead attackers are past the margin.
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Defender").Length);
        Assert.Equal(3, Attackers.Count(a => !a.GetComponent<wcip_Attacker_Behaviour>().isAttackerAlive));
        Assert.Empty(Engine.Errors);
    }
}
