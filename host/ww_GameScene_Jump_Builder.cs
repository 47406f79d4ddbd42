/*
 * Builds the shared ww scene: background and rings, a finish line, twelve bonuses, and the score,
 * fade and hint UI. It then sets up the managers and the player and obstacle prefabs they spawn
 * from. The radii 5 and 9 appear in the bonus layout and in gm.spawnRadius, and match the rings
 * ww_Player_Movement moves between, so changing a ring size means changing all of them together.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>ww Jump: the player jumps over the obstacles on its ring; also the set-up both ww scenes share.</summary>
public static class ww_GameScene_Jump_Builder
{
    public static void Build() { Common(); }

    /// <summary>Camera, audio, rings, finish line, bonuses, UI and the managers; the mode comes from the scene name.</summary>
    public static void Common()
    {
        Camera cam = Kit.Camera(0f, 0f, 10f);
        Kit.Audio<ww_AudioList>();
        Kit.Steam();

        GameObject background = Kit.Obj("Background", null, new Vector3(0f, 0f, 10f));
        background.transform.localScale = new Vector3(30f, 30f, 1f);
        Kit.Renderer(background);
        GameObject rings = Kit.Obj("Rings", null, new Vector3(0f, 0f, 5f));
        rings.transform.localScale = new Vector3(20f, 20f, 1f);
        Kit.Renderer(rings);

        GameObject finishLine = Kit.Obj("Finish Line", null, new Vector3(0f, 7f, 0f));
        Kit.Renderer(finishLine);
        Kit.Box(finishLine, 0.3f, 7f, true);
        // simpleColourFlash blends from white back to its idleColour over 0.5 s after
        // TriggerColourFlash; idleColour is not set here.
        simpleColourFlash flash = finishLine.AddComponent<simpleColourFlash>();
        flash.flashColour = Color.white;
        flash.flashDuration = 0.5f;
        finishLine.AddComponent<ww_FinishLine_Behaviour>();

        // Six angles on each of the two rings make twelve bonuses. 90° and 270° are left out: the
        // top is where the finish line stands at y 7 between the rings, and the bottom is where
        // ww_Player_Movement starts the player.
        foreach (float radius in new[] { 5f, 9f })
            foreach (float degrees in new[] { 0f, 45f, 135f, 180f, 225f, 315f })
            {
                float a = degrees * Mathf.Deg2Rad;
                // For example, radius 5 at 45° gives (3.54, 3.54, 0). ww_Player_Movement scores
                // and destroys a touched object only if its tag is xp.
                GameObject bonus = Kit.Obj("Bonus", "xp", new Vector3(Mathf.Cos(a) * radius, Mathf.Sin(a) * radius, 0f));
                Kit.Renderer(bonus);
                Kit.Circle(bonus, 0.3f, true);
            }

        Text score = Kit.Text("Score", null, "0", new Vector3(0f, 250f, 0f));
        score.fontSize = 40;
        Image fader = Kit.Image("Fader");
        fader.color = Color.clear;
        // Fades the full-screen image from clear to black once over 2 s; the death spin gets it as
        // faderObject.
        ui_SimpleColourCycle fade = fader.gameObject.AddComponent<ui_SimpleColourCycle>();
        fade.objectType = ui_SimpleColourCycle.ObjectType.image;
        fade.isCyclingForward = true;
        fade.colour1 = Color.clear;
        fade.colour2 = Color.black;
        fade.colourCycleTimeInSeconds = 2f;
        fade.colourCycle_Curve = Kit.Curve(0f, 0f, 1f, 1f);
        fade.numberOfLoops = 1;

        Text hintText = Kit.Text("Hint Text", null, "", new Vector3(0f, -260f, 0f));
        tutorial_Image_Override hint = Kit.Image("Hint", null, new Vector3(-60f, -260f, 0f)).gameObject.AddComponent<tutorial_Image_Override>();
        hint.tutorialType = tutorial_Image_Override.TutorialType.LMB;
        hint.controlTypes_Sprites = new[] { Kit.Sprite("LMB"), Kit.Sprite("RMB"), Kit.Sprite("cursorctrl"), Kit.Sprite("keyboard"), Kit.Sprite("cursors") };
        hint.tutorialTextObject = hintText;

        ww_Camera_DeathSpin spin = cam.gameObject.AddComponent<ww_Camera_DeathSpin>();
        spin.cameraMoveSpeed = 2f;
        spin.cameraShake_Curve = Kit.Curve(0f, 0f, 1f, 1f);
        spin.cameraShake_ZoomAmount = 5f;
        spin.cameraShake_Modifier_Max = 0.1f;
        spin.cameraShake_Duration = 2f;
        spin.faderObject = fader.gameObject;
        spin.scoreTextObject = score.gameObject;

        GameObject managers = Kit.Managers();
        ww_Gameplay_Manager gm = managers.AddComponent<ww_Gameplay_Manager>();
        gm.scoreObject = score.gameObject;
        gm.playerPrefab = PlayerPrefab();
        // Each value is a playerMove_Direction sign for ww_Player_Movement: 1 makes its angle grow
        // and runs anticlockwise, and -1 runs the other way.
        gm.spawnDirections = new[] { 1f, -1f };
        gm.spawnRadius = new[] { 5f, 9f };
        ww_ObstacleController oc = managers.AddComponent<ww_ObstacleController>();
        oc.obstaclePrefab = ObstaclePrefab();
        GameObject effect = Kit.Prefab("obstacle effect", "obstacleeffect");
        Kit.Renderer(effect);
        effect.AddComponent<ww_ObstacleSpawnEffectSprite>().obstacleEffectCurve = Kit.Curve(0f, 0f, 0.2f, 1f, 1f, 0f);
        oc.obstacleSpawnEffectPrefab = effect;
        ww_Background_Manager bm = managers.AddComponent<ww_Background_Manager>();
        bm.ui_Object = score.gameObject;
        bm.background_Object = background;
        bm.foreground_Object = rings;
        bm.finishLine_Object = finishLine;
        managers.AddComponent<ww_World_Database>().backgroundElements = new[]
        {
            Theme("night", new Color(0.1f, 0.1f, 0.3f, 1f), new Color(0.3f, 0.3f, 0.6f, 1f), Color.yellow),
            Theme("forest", new Color(0.1f, 0.3f, 0.1f, 1f), new Color(0.4f, 0.6f, 0.3f, 1f), Color.white),
            Theme("ember", new Color(0.3f, 0.1f, 0.1f, 1f), new Color(0.7f, 0.3f, 0.2f, 1f), Color.cyan),
        };
    }

    static ww_World_Attributes Theme(string name, Color background, Color foreground, Color player)
    {
        // The trail shares the player colour, and every theme has green bonuses.
        return new ww_World_Attributes { skinName = name, background_Colour = background, foreground_Colour = foreground, player_Colour = player, trail_Colour = player, bonus_Colour = Color.green };
    }

    static GameObject PlayerPrefab()
    {
        GameObject player = Kit.Prefab("Player", "Player");
        Kit.Renderer(player);
        player.AddComponent<TrailRenderer>();
        Kit.Circle(player, 0.3f);
        Kit.Body(player);
        ww_Player_Movement pm = player.AddComponent<ww_Player_Movement>();
        // Degrees per second, so a full lap at 60 takes 6 s.
        pm.playerMove_Speed = 60f;
        // ww_Player_Movement adds this curve times jumpHeight 2.5 to the radius over jumpDuration
        // 1 s, outward from ring 5 or inward from ring 9 as radiusToggle says.
        pm.jumpCurve = Kit.Curve(0f, 0f, 0.3f, 1f, 0.7f, 1f, 1f, 0f);
        pm.jumpHeight = 2.5f;
        pm.jumpDuration = 1f;
        // Units per second in MoveTowards, so a Flip between radius 5 and 9 covers 4 units in 0.2
        // s.
        pm.radiusChangeSpeed = 20f;
        return player;
    }

    static GameObject ObstaclePrefab()
    {
        GameObject obstacle = Kit.Prefab("obstacle", "obstacle");
        Kit.Renderer(obstacle);
        Kit.Box(obstacle, 1f, 1f, true);
        ww_ObstacleBehaviour ob = obstacle.AddComponent<ww_ObstacleBehaviour>();
        ob.obstacleMovement = Kit.Curve(0f, 0f, 1f, 0f);
        ob.playerDeathExplosionPrefab = Kit.Prefab("explosion");
        Kit.Renderer(ob.playerDeathExplosionPrefab, new Color(1f, 0.5f, 0f, 1f));
        return obstacle;
    }
}
