/*
 * Builds the sbd scene: a bouncing camera, a sky with three translucent triangles, a HUD canvas, a
 * rising-score prefab, and the bomb, target and mine prefabs. A managers object then receives all
 * of them. HUD objects and prefabs are made first because the managers at the end are given
 * references to them. Shake and Pulse add effect components to texts and return the GameObject,
 * which is the type the HUD manager fields take. Element turns one row of values into a target
 * attribute set.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>sbd_GameScene: the sky, the HUD, the managers and the bomb, flower and mine prefabs.</summary>
public static class sbd_GameScene_Builder
{
    public static void Build()
    {
        Kit.Camera(0, 0.5f, 10.5f).gameObject.AddComponent<camera_Bounce>();
        Kit.Audio<sbd_AudioList>();
        Kit.Steam();

        GameObject sky = Kit.Obj("Sky", "background", new Vector3(0, 0.5f, 10));
        Kit.Renderer(sky, new Color(0.4f, 0.7f, 1f));
        sky.AddComponent<SE_SkyColour>().flashDuration = 0.5f;
        // Three triangles are placed at x = -8, 0 and 8, all at y = -8 and z = 5, nearer than the
        // sky at z = 10.
        for (int i = 0; i < 3; i++)
        {
            GameObject triangle = Kit.Obj("Triangle", null, new Vector3(-8 + 8 * i, -8, 5));
            Kit.Renderer(triangle, new Color(1, 1, 1, 0.3f));
            triangle.AddComponent<sbd_Triangle_Behaviour>();
        }

        GameObject canvas = Kit.Canvas();
        // Screen space on the camera: 600 pixels span its 21 world units, so UI put at a world point shows there.
        canvas.transform.position = new Vector3(0, 0.5f, 0);
        canvas.transform.localScale = new Vector3(0.035f, 0.035f, 1);
        GameObject scoreLabel = Shake(Kit.Text("ScoreLabel", canvas.transform, "SCORE", new Vector3(-300, 270, 0)));
        // The shadow sits 2 right of and 2 below the light value: (-198, 268) against (-200, 270).
        // It is created first, so under Unity UI sibling order the light value draws over it.
        GameObject scoreShadow = Pulse(Kit.Text("ScoreValue_Shadow", canvas.transform, "0", new Vector3(-198, 268, 0)));
        GameObject scoreLight = Pulse(Kit.Text("ScoreValue_Light", canvas.transform, "0", new Vector3(-200, 270, 0)));
        GameObject timerLabel = Shake(Kit.Text("TimerLabel", canvas.transform, "TIME", new Vector3(100, 270, 0)));
        Image timerFill = Kit.Image("TimerBar_Fill", canvas.transform, new Vector3(250, 270, 0));
        ui_SimpleColourFlash flash = timerFill.gameObject.AddComponent<ui_SimpleColourFlash>();
        flash.colour_Idle = Color.white;
        flash.colour_Flash = Color.red;

        // The prefab is made with a RectTransform so it can hold UI text. Its text child starts
        // empty, and its rise component is set to destroy itself when done.
        GameObject risingScore = Engine.Prefab("RisingScore", typeof(RectTransform));
        Kit.Text("RisingScore_Text", risingScore.transform, "");
        Kit.Rise(risingScore).destroyOnCompletion = true;

        GameObject bomb = Kit.Prefab("Bomb");
        Kit.Renderer(bomb, Color.black);
        Kit.Circle(bomb, 0.4f, true);
        Kit.Body(bomb);
        sbd_Bomb_Behaviour bb = bomb.AddComponent<sbd_Bomb_Behaviour>();
        bb.bomb_MoveSpeed = 15f;
        bb.flashColour_Good = new Color(1f, 0.9f, 0.4f);
        bb.flashColour_Bad = new Color(0.8f, 0.1f, 0.1f);

        GameObject target = Kit.Prefab("Target", "target");
        Kit.Renderer(target);
        Kit.Circle(target, 0.6f);
        sbd_Target_Behaviour tb = target.AddComponent<sbd_Target_Behaviour>();
        // The glow child sits at z +0.5 from the target. The flower sits at z -0.1, and its centre
        // is a further -0.1 from the petals, so each layer sits at its own depth.
        tb.glowObject = Kit.Child(target, "Glow", new Vector3(0, 0, 0.5f));
        Kit.Renderer(tb.glowObject);
        tb.cloudObject = Kit.Child(target, "Cloud");
        tb.cloudObject.AddComponent<ParticleSystem>();
        tb.trailObject = Kit.Child(target, "Trail");
        tb.trailObject.AddComponent<ParticleSystem>();
        GameObject petals = Kit.Child(target, "Flower", new Vector3(0, 0, -0.1f));
        Kit.Renderer(petals);
        sbd_Flower_Behaviour flower = petals.AddComponent<sbd_Flower_Behaviour>();
        flower.flowerCentreObject = Kit.Child(petals, "Flower_Centre", new Vector3(0, 0, -0.1f));
        Kit.Renderer(flower.flowerCentreObject);
        // There are two petal sprites and two centre sprites, so both arrays have length 2.
        flower.sprite_Flower_Petals = new[] { Kit.Sprite("Petals_A"), Kit.Sprite("Petals_B") };
        flower.sprite_Flower_Centre = new[] { Kit.Sprite("Centre_A"), Kit.Sprite("Centre_B") };
        flower.flowerSize_Min = 1;
        flower.flowerSize_Max = 2;
        flower.flower_ScaleDuration = 1f;
        flower.flowerScalePauseTimer_Reset = 0.5f;
        flower.rotationAxis = Vector3.forward;
        flower.rotateSpeed = 90f;
        tb.explosionPrefab = Kit.Effect("Target_Explosion");
        tb.explosionPrefab.AddComponent<ParticleSystem>();
        tb.debrisCloudPrefab = Kit.Effect("Debris_Cloud", 1f);

        GameObject mine = Kit.Prefab("Mine_Base", "mine");
        Kit.Renderer(mine);
        Kit.Circle(mine, 0.5f);
        sbd_Mine_Behaviour mb = mine.AddComponent<sbd_Mine_Behaviour>();
        // The mine speed is negative, -3, while the bomb speed above is positive, 15.
        mb.mine_Speed = -3f;
        mb.mine_Size = 1.5f;
        mb.mine_Colour = new Color(0.3f, 0.3f, 0.3f);
        mb.mine_Glow_Colour = Color.red;
        mb.mine_Hit_Time_Value = 5f;
        mb.glowPrefab = Kit.Prefab("Mine_Glow");
        Kit.Renderer(mb.glowPrefab);
        mb.explosionPrefab = Kit.Effect("Mine_Explosion");
        mb.explosionPrefab.AddComponent<ParticleSystem>();

        GameObject managers = Kit.Managers();
        managers.AddComponent<sbd_Gameplay_Manager>().gameover_DelayTimer = 2f;
        sbd_HUD_Manager hud = managers.AddComponent<sbd_HUD_Manager>();
        hud.score_Text = scoreLabel;
        hud.score_Value_Light = scoreLight;
        hud.score_Value_Shadow = scoreShadow;
        hud.timer_Text = timerLabel;
        hud.timer_Value_Fill = timerFill.gameObject;
        hud.risingScore_Prefab = risingScore;
        // About 38 flowers can be reached in a round: all of them score about 3,200 and half about 1,600, so achievement 21 (2000) takes good play.
        managers.AddComponent<sbd_Target_Database>().targetElements = new[]
        {
            Element("Daisy", 30, 3f, 1.5f, Color.yellow),
            Element("Rose", 75, 5f, 1.2f, Color.red),
            Element("Bluebell", 150, 7f, 1f, Color.blue),
        };
        sbd_TargetManager targets = managers.AddComponent<sbd_TargetManager>();
        targets.target_Prefab_Base = target;
        targets.target_SpawnTimer_Reset = 1.5f;
        sbd_Mine_Manager mines = managers.AddComponent<sbd_Mine_Manager>();
        mines.mine_Prefab_Base = mine;
        mines.mine_SpawnTimer_Reset = 4f;
        managers.AddComponent<sbd_Bomb_Manager>().bomb_Prefab = bomb;
    }

    /// <summary>
    /// Builds one target type. The name is used both as target_Name and as the key passed to
    /// Kit.Sprite. In the rows above, value rises 30, 75, 150 as speed rises 3, 5, 7 and size falls
    /// 1.5, 1.2, 1.
    /// </summary>
    static sbd_Target_Attributes Element(string name, int value, float speed, float size, Color colour)
    {
        return new sbd_Target_Attributes { target_Name = name, target_Value = value, target_Speed = speed, target_Size = size, target_Colour = colour, target_Sprite = Kit.Sprite(name) };
    }

    /// <summary>
    /// Adds a 0.2-second shake, active from the start, to a label and returns its GameObject for
    /// the HUD fields.
    /// </summary>
    static GameObject Shake(Text label)
    {
        ui_SimpleShake shake = label.gameObject.AddComponent<ui_SimpleShake>();
        shake.isShakeActive = true;
        shake.shakeDuration = 0.2f;
        return label.gameObject;
    }

    /// <summary>
    /// Sets font size 40 and adds a pulse at speed 200. Both score values go through this, so the
    /// light and shadow copies stay the same size.
    /// </summary>
    static GameObject Pulse(Text value)
    {
        value.fontSize = 40;
        value.gameObject.AddComponent<uiSimplePulse>().pulseActionSpeed = 200f;
        return value.gameObject;
    }
}
