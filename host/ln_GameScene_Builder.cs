/*
 * Builds the ln scene in one pass. It starts with the camera, audio and a canvas scaled to world
 * units, then builds the missile, flare, shockwave, particle, rising-score, wall, spawner,
 * fireburst and death-explosion prefabs. After them come the managers, UI, ground, fire buttons
 * and player, which reference those prefabs and each other. Elements and Colours share indexes, so
 * index k means the same element in the wall sprites, wall colours, missile sprites and the fire
 * button built for k. Scenery adds the decorative objects last, reusing the canvas, the multiplier
 * sprite and its position.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>ln_GameScene: the player on the ground, the wall, missile and flare pools, six coloured fire buttons, the spawners, the multiplier effects and the desert scenery.</summary>
public static class ln_GameScene_Builder
{
    /// <summary>
    /// Kept in the same order as Colours, with six entries each; for example, index 4 is "purple"
    /// with colour (0.6, 0.2, 0.8).
    /// </summary>
    static readonly string[] Elements = { "red", "blue", "green", "yellow", "purple", "orange" };
    static readonly Color[] Colours = { Color.red, Color.blue, Color.green, Color.yellow, new Color(0.6f, 0.2f, 0.8f), new Color(1f, 0.5f, 0f) };

    public static void Build()
    {
        Kit.Camera().gameObject.AddComponent<ln_Camera_Behaviour>();
        Kit.Audio<ln_AudioList>();
        Kit.Steam();

        GameObject canvas = Kit.Canvas();
        // Screen space on the camera: 600 pixels span its 10 world units, so UI put at a world point shows there.
        canvas.transform.localScale = new Vector3(1 / 60f, 1 / 60f, 1);

        // Prefabs
        GameObject missile = Kit.Prefab("Missile", "missile");
        Kit.Renderer(missile);
        Kit.Box(missile, 0.5f, 0.3f, true);
        missile.AddComponent<ln_Missile_Behaviour>().missileSpeed = 15f;

        GameObject flare = Kit.Prefab("MuzzleFlare");
        Kit.Renderer(flare);
        flare.AddComponent<ln_MuzzleFlare_Behaviour>().muzzleFlareFadeSpeed = 6f;

        GameObject shockwave = Kit.Prefab("Shockwave");
        Kit.Renderer(shockwave);
        shockwave.AddComponent<ln_Shockwave_Behaviour>();

        GameObject particles = Kit.Effect("WallParticles");
        particles.AddComponent<ParticleSystem>();
        particles.AddComponent<ln_ParticleEmitterPlay>();

        // Made with Engine.Prefab and a RectTransform type rather than Kit.Prefab, and used as the
        // parent of the rising text. The rise component's completion event calls
        // DestroyRisingScore on that text's behaviour.
        GameObject risingScore = Engine.Prefab("RisingScore", typeof(RectTransform));
        ln_RisingScoreParent_Behaviour risingText = Kit.Text("RisingScoreText", risingScore.transform).gameObject.AddComponent<ln_RisingScoreParent_Behaviour>();
        Kit.Rise(risingScore).eventToTriggerOnCompletion.AddListener(risingText.DestroyRisingScore);

        GameObject wall = Kit.Prefab("Wall", "wall");
        Kit.Renderer(wall);
        Kit.Box(wall, 0.8f, 1f);
        Kit.Body(wall, false);
        ln_Wall_Behaviour wb = wall.AddComponent<ln_Wall_Behaviour>();
        wb.explosionShockwavePrefab = shockwave;
        wb.explosionParticlesPrefab = particles;
        // The same particles prefab serves as both the wall's explosion particles and its impact
        // effect.
        wb.wallImpactEffectPrefab = particles;
        wb.textPrefab = risingScore;
        // The flash is a child of the wall prefab and starts fully transparent, so each wall
        // instance carries its own flash.
        GameObject wallFlash = Kit.Child(wall, "WallFlash");
        Kit.Renderer(wallFlash, new Color(1, 1, 1, 0));
        wallFlash.AddComponent<ln_Wall_Flash_Behaviour>().wallFlashFadeSpeed = 4f;

        GameObject spawner = Kit.Prefab("WallSpawner", "WallSpawner");
        spawner.AddComponent<ln_Wall_Spawner_Behaviour>().wallSpawnerSpeed = 1.5f;

        GameObject fireburst = Kit.Prefab("Fireburst");
        Kit.Renderer(fireburst, Color.yellow);
        ln_Levelup_Flameout_Behaviour flameout = fireburst.AddComponent<ln_Levelup_Flameout_Behaviour>();
        flameout.flameoutSpeed = 6f;
        flameout.flameoutScaleSpeed = 2f;
        flame fl = fireburst.AddComponent<flame>();
        fl.flameFlipTimer_Reset = 0.05f;
        fl.colour1 = Color.yellow;
        fl.colour2 = new Color(1f, 0.4f, 0f);

        GameObject deathExplosion = Kit.Prefab("PlayerDeathExplosion", "PlayerDeathExplosion");
        Kit.Renderer(deathExplosion, Color.yellow);
        Kit.Circle(deathExplosion, 0.5f, true);
        ln_Player_DeathExplosion_Behaviour de = deathExplosion.AddComponent<ln_Player_DeathExplosion_Behaviour>();
        de.explosionExpansionSpeed = 30f;

        // Managers
        GameObject managers = Kit.Obj("Managers", "Managers");
        // Given the missile, wall and flare prefabs with pools of 10 missiles and 20 walls; the
        // spawner prefab goes to the wall spawn manager instead.
        ln_CreateWorld world = managers.AddComponent<ln_CreateWorld>();
        world.poolMissileCount = 10;
        world.missilePrefab = missile;
        world.poolWallCount = 20;
        world.wallPrefab = wall;
        world.muzzleFlarePrefab = flare;
        managers.AddComponent<Analytics_Manager>();
        managers.AddComponent<achievement_Manager>();

        // The title sits 40 units above the score text (y 270 against 230). Both objects are
        // handed to the gameplay manager and to the player.
        Text scoreTitle = Kit.Text("ScoreTitle", canvas.transform, "SCORE", new Vector3(0, 270, 0));
        ln_GameTitle_Behaviour title = scoreTitle.gameObject.AddComponent<ln_GameTitle_Behaviour>();
        title.visibleColour = Color.white;
        title.invisibleColour = Color.clear;
        Text scoreText = Kit.Text("ScoreText", canvas.transform, "0", new Vector3(0, 230, 0));
        ln_GameScore_Behaviour sb = scoreText.gameObject.AddComponent<ln_GameScore_Behaviour>();
        sb.text_BrightFlash = Color.white;
        sb.text_DullColour = new Color(0.8f, 0.8f, 0.8f);
        sb.text_Invisible = Color.clear;
        Pulse(scoreText.gameObject);
        // Unlike the score and title texts, this one gets no position. It gets the same pulse as
        // the score text and, further down, the multiplier score behaviour.
        Text multiplierText = Kit.Text("MultiplierText", canvas.transform, "x1");
        Pulse(multiplierText.gameObject);

        // The gameplay manager sits on its own object, apart from Managers, and this object also
        // carries endGame_Actions.
        GameObject gameplay = Kit.Obj("GameplayManager", "GameplayManager");
        ln_Gameplay_Manager gm = gameplay.AddComponent<ln_Gameplay_Manager>();
        gm.scoreTextObject = scoreText.gameObject;
        gm.scoreTitleObject = scoreTitle.gameObject;
        gm.gameOverTimerReset = 3f;
        gm.wallDestroyedScore = 10;
        gm.gameScoreText = scoreText;
        gm.multiplierScoreText = multiplierText;
        gm.levelUpInputPauseTimerLength = 1f;
        gm.fireburstPrefab = fireburst;
        // Each tuning value comes as a start, a step and a limit. Speeds and wall counts have a
        // max above their start, while the two spawn timers have a min below it: 2 down to 1, and
        // 3 down to 1.5.
        gm.wallsDestroyedTargetToTriggerLevelUp = 7;
        gm.wallsDestroyedIncrementForNextLevelUp = 3;
        gm.wallMoveSpeedStart = 1.5f;
        gm.wallMoveSpeedIncrement = 0.25f;
        gm.wallMoveSpeedMax = 3f;
        gm.wallMoveSpawnTimerStart = 2f;
        gm.wallMoveSpawnTimerIncrement = 0.2f;
        gm.wallMoveSpawnTimerMin = 1f;
        gm.wallMoveDropSpeedStart = 1f;
        gm.wallMoveDropSpeedIncrement = 0.25f;
        gm.wallMoveDropSpeedMax = 2f;
        gm.batchDrop_WallSpawn_Timer_Start = 3f;
        gm.batchDrop_WallSpawn_Timer_Increment = 0.25f;
        gm.batchDrop_WallSpawn_Timer_Min = 1.5f;
        gm.batchDrop_WallSpawn_WallCount_Start = 2;
        gm.batchDrop_WallSpawn_WallCount_Increment = 1;
        gm.batchDrop_WallSpawn_WallCount_Max = 5;
        gameplay.AddComponent<endGame_Actions>();

        ln_Wall_Spawn_Manager spawn = Kit.Obj("WallSpawnManager", "WallSpawnManager").AddComponent<ln_Wall_Spawn_Manager>();
        spawn.elementalNameArray = Elements;
        // The sprite names are built from Elements in order, so sprite k lines up with Colours[k];
        // index 4 gives "wall_purple" with colour (0.6, 0.2, 0.8).
        spawn.elementalSpriteArray = System.Array.ConvertAll(Elements, e => Kit.Sprite("wall_" + e));
        spawn.elementalColorArray = Colours;
        spawn.spawnerPrefab = spawner;
        spawn.numberOfSpawners = 5;

        // Multiplier effects above the player
        Vector3 multiplierAt = new Vector3(-5, 1, 0);
        GameObject multiplierSprite = Kit.Obj("MultiplierSprite", null, multiplierAt);
        Kit.Renderer(multiplierSprite);
        ln_Multiplier_Sprite_Behaviour ms = multiplierSprite.AddComponent<ln_Multiplier_Sprite_Behaviour>();
        ms.visibleColour = Color.white;
        ms.invisibleColour = Color.clear;
        GameObject multiplierParticles = Kit.Obj("MultiplierParticles", null, multiplierAt);
        multiplierParticles.AddComponent<ParticleSystem>();
        GameObject lightRays = Kit.Obj("MultiplierLightRays", null, multiplierAt);
        Kit.Renderer(lightRays);
        ln_Multiplier_LightRays_Behaviour lr = lightRays.AddComponent<ln_Multiplier_LightRays_Behaviour>();
        lr.spriteRotateSpeed = 20f;
        lr.visibleColour = Color.white;
        lr.invisibleColour = Color.clear;
        // The multiplier text gets the same three colours as the score text, plus a reference to
        // the multiplier sprite.
        ln_Multiplier_ScoreText_Behaviour mt = multiplierText.gameObject.AddComponent<ln_Multiplier_ScoreText_Behaviour>();
        mt.multiplierSprite = multiplierSprite;
        mt.text_BrightFlash = Color.white;
        mt.text_DullColour = new Color(0.8f, 0.8f, 0.8f);
        mt.text_Invisible = Color.clear;

        // The effects manager is given all four multiplier objects, five phases and the maximums:
        // spin 360, particle rate 50 and ray alpha 1.
        ln_Multiplier_Effects_Manager me = Kit.Obj("MultiplierEffectsManager", "MultiplierEffectsManager").AddComponent<ln_Multiplier_Effects_Manager>();
        me.multiplier_Sprite_Object = multiplierSprite;
        me.multiplier_Particles_Object = multiplierParticles;
        me.multiplier_LightRays_Object = lightRays;
        me.multiplier_Score_Object = multiplierText.gameObject;
        me.numberOfMultiplierPhases = 5;
        me.sprite_SpinSpeed_Max = 360f;
        me.particles_PulseRate_Max = 50f;
        me.lightrays_Alpha_Max = 1f;

        // Level-up notice and the start / continue buttons
        ln_UI_Manager ui = Kit.Obj("UIManager", "UIManager").AddComponent<ln_UI_Manager>();
        // The arrow starts 500 units left of centre, and its moveVector is 500 along x. The level
        // number text is its child.
        GameObject arrow = Kit.Image("LevelUpArrow", canvas.transform, new Vector3(-500, 0, 0)).gameObject;
        Text levelNumber = Kit.Text("LevelNumber", arrow.transform, "1");
        ui.levelupArrow = LevelUpNotice(arrow, levelNumber);
        // The LEVEL UP text gets the same notice settings and the same level number text as the
        // arrow, and sits 40 units lower.
        ui.levelupTextBox = LevelUpNotice(Kit.Text("LevelUpText", canvas.transform, "LEVEL UP", new Vector3(-500, -40, 0)).gameObject, levelNumber);
        ui.startButtonFilledSprite = Kit.Sprite("StartButtonFilled");
        // The start button gets the tag "startbutton"; both buttons call methods on the same UI
        // manager.
        Kit.Button("StartButton", ui.PressStartButton, canvas.transform, new Vector3(0, -100, 0)).tag = "startbutton";
        Kit.Button("ContinueButton", ui.PressContinueButton, canvas.transform, new Vector3(0, -160, 0));

        // Ground, fire buttons and the player
        GameObject ground = Kit.Obj("ln_Ground", "ground", new Vector3(0, -3.5f, 0));
        Kit.Renderer(ground);
        Kit.Box(ground, 40f, 1f);

        GameObject[] buttons = new GameObject[Elements.Length];
        Sprite[] missileSprites = System.Array.ConvertAll(Elements, e => Kit.Sprite("missile_" + e));
        // One button per element. FireButton puts button k at y = -250 + 70k, so the buttons run
        // from -250 for k = 0 up to 100 for k = 5, all at x 340.
        for (int k = 0; k < Elements.Length; k++) buttons[k] = FireButton(k, canvas.transform, missileSprites);

        // The player stands at x -5, the same x as the multiplier effects. It receives the fire
        // button array along with the score objects and the death explosion prefab.
        GameObject player = Kit.Obj("Lazarenko", "Player", new Vector3(-5, -2.5f, 0));
        Kit.Renderer(player);
        Kit.Box(player);
        Kit.Body(player, false, 4f);
        ln_Lazarenko_Behaviour lz = player.AddComponent<ln_Lazarenko_Behaviour>();
        lz.scoreTitleObject = scoreTitle.gameObject;
        lz.scoreTextObject = scoreText.gameObject;
        lz.playerDeathExplosionPrefab = deathExplosion;
        lz.hudButtonObjectArray = buttons;

        Scenery(canvas.transform, multiplierSprite, multiplierAt);
    }

    static void Pulse(GameObject text)
    {
        // Used for both the score text and the multiplier text, with sizes from 1 to 1.5.
        ln_Simple_SizePulse p = text.AddComponent<ln_Simple_SizePulse>();
        p.size_Min = 1f;
        p.size_Max = 1.5f;
    }

    static GameObject LevelUpNotice(GameObject g, Text number)
    {
        // Returns the object it was given, so the result can go straight into the UI manager's
        // field. Both notices get identical movement and scale curves and speed.
        ln_Levelup_Notification_Arrow_Behaviour a = g.AddComponent<ln_Levelup_Notification_Arrow_Behaviour>();
        a.moveVector = new Vector3(500, 0, 0);
        a.textArrow_Movement = Kit.Curve(0, 0, 0.2f, 1, 0.8f, 1, 1, 0);
        a.textArrow_Scale = Kit.Curve(0, 0.5f, 0.5f, 1, 1, 0.5f);
        a.textArrow_Speed = 0.5f;
        a.arrowNumberText = number;
        return g;
    }

    /// <summary>Fire button k: element k, appearing at level k (the first after a second).</summary>
    static GameObject FireButton(int k, Transform canvas, Sprite[] missileSprites)
    {
        // k sets both the name suffix and the vertical slot, with slots 70 units apart.
        GameObject g = Kit.UI("FireButton_" + Elements[k], canvas, new Vector3(340, -250 + k * 70, 0), "firebutton");
        g.AddComponent<Image>().sprite = Kit.Sprite("button_" + Elements[k]);
        Button b = g.AddComponent<Button>();
        ln_Button_Firing f = g.AddComponent<ln_Button_Firing>();
        f.missileSpriteArray = missileSprites;
        f.elementName = Elements[k];
        f.elementID = k;
        // A click calls FireMissile on this button's own firing component, whose elementID and
        // elementName are k and Elements[k]. Every button shares the full missile sprite array.
        b.onClick.AddListener(f.FireMissile);
        ln_Button_Appearance a = g.AddComponent<ln_Button_Appearance>();
        // levelButtonWillAppear is k, so button 0 is set for level 0 and button 5 for level 5.
        a.levelButtonWillAppear = k;
        a.buttonPress_Animation = Kit.Curve(0, 1, 0.5f, 1.3f, 1, 1);
        a.buttonPress_Speed = 4f;
        return g;
    }

    /// <summary>What no script names: dunes, clouds, eyes, sun, flash, sky, tutorial hint and the older multiplier pieces.</summary>
    static void Scenery(Transform canvas, GameObject multiplierSprite, Vector3 multiplierAt)
    {
        GameObject dune = Kit.Prefab("Dune");
        Kit.Renderer(dune);
        ln_Dune_Behaviour db = dune.AddComponent<ln_Dune_Behaviour>();
        // The two far dune sprites go to the prefab and, through this same array, to the
        // controller as duneSprite_far.
        db.duneSpriteArray = new[] { Kit.Sprite("dune_a"), Kit.Sprite("dune_b") };
        db.duneMoveSpeed = 1f;
        db.duneMoveSpeedModifer_multiplier = 0.1f;
        db.spawnLowRange = -2.5f;
        db.spawnHighRange = -1.5f;
        ln_Desert_Dune_Controller dunes = Kit.Obj("DuneController", null, new Vector3(0, 0, 8)).AddComponent<ln_Desert_Dune_Controller>();
        dunes.dunePrefab = dune;
        dunes.duneSprite_far = db.duneSpriteArray;
        dunes.duneSprite_near = Kit.Sprite("dune_near");
        dunes.duneFarColour = new Color(0.8f, 0.6f, 0.4f);
        dunes.duneMediumColour = new Color(0.9f, 0.7f, 0.45f);
        dunes.duneNearColour = new Color(1f, 0.8f, 0.5f);

        // Three clouds at x -6, 0 and 6, all at y 3 and z 9, with the same speed and a spawn range
        // of 2 to 4.5.
        for (int i = 0; i < 3; i++)
        {
            GameObject cloud = Kit.Obj("Cloud", null, new Vector3(-6 + i * 6, 3, 9));
            Kit.Renderer(cloud);
            ln_Cloud_Behaviour c = cloud.AddComponent<ln_Cloud_Behaviour>();
            c.cloudSpeedReset = 0.3f;
            c.spawnLowRange = 2f;
            c.spawnHighRange = 4.5f;
        }

        GameObject eye = Kit.Prefab("Eye");
        Kit.Renderer(eye);
        eye.AddComponent<ln_Eye_Behaviour>().eyeMoveSpeed = 2f;
        GameObject iris = Kit.Prefab("Iris");
        Kit.Renderer(iris, Color.black);
        iris.AddComponent<ln_Iris_Behaviour>().eyeMoveSpeed = 4f;
        // The eye and the iris have separate prefabs and timers. Against the eye, the iris has
        // twice the speed (4 against 2), half the movement magnitude (0.15 against 0.3) and a
        // shorter timer (0.7 against 2).
        ln_Eye_Controller eyes = Kit.Obj("EyeController").AddComponent<ln_Eye_Controller>();
        eyes.spawnPosition = new Vector3(0, 3, 7);
        eyes.eyeMoveTimerReset = 2f;
        eyes.eyeMovementMagnitude = 0.3f;
        eyes.eyePrefab = eye;
        eyes.irisMoveTimerReset = 0.7f;
        eyes.irisMovementMagnitude = 0.15f;
        eyes.irisPrefab = iris;

        GameObject sun = Kit.Obj("Sun", null, new Vector3(4, 3.5f, 9.5f));
        Kit.Renderer(sun, Color.yellow);
        ln_Simple_Rotation rot = sun.AddComponent<ln_Simple_Rotation>();
        rot.rotateVector = new Vector3(0, 0, 1);
        rot.rotateSpeed = 10f;

        // Both sky colours have alpha 0.3, so the glow image stays translucent as it cycles.
        ln_Simple_ColourCycle sky = Kit.Image("SkyGlow", canvas).gameObject.AddComponent<ln_Simple_ColourCycle>();
        sky.colourCycleCurve = Kit.Curve(0, 0, 0.5f, 1, 1, 0);
        sky.colour1 = new Color(1f, 0.6f, 0.3f, 0.3f);
        sky.colour2 = new Color(1f, 0.3f, 0.5f, 0.3f);
        sky.cycleSpeed = 0.05f;

        Kit.Image("FlashTransition", canvas).gameObject.AddComponent<ln_FlashTransition>().fadeSpeed = 2f;

        GameObject tutorial = Kit.UI("ButtonTutorial", canvas, new Vector3(260, -250, 0));
        // The Animator is added and handed to the tutorial behaviour in one step; the score bounce
        // at the end does the same.
        tutorial.AddComponent<ln_ButtonTutorial_Behaviour>().buttonTutorialAnimator = tutorial.AddComponent<Animator>();

        // These pieces use the multiplierAt position passed in from Build. The count text below
        // points at the same multiplier sprite as the multiplier text.
        GameObject sparks = Kit.Obj("MultiplierSparks", null, multiplierAt);
        Kit.Renderer(sparks);
        me_sparks_Behaviour sp = sparks.AddComponent<me_sparks_Behaviour>();
        sp.spriteRotateSpeed = 90f;
        sp.visibleColour = Color.white;
        sp.invisibleColour = Color.clear;
        GameObject sunFlare = Kit.Obj("MultiplierSunFlare", null, multiplierAt);
        Kit.Renderer(sunFlare, new Color(1, 1, 1, 0.5f));
        sunFlare.AddComponent<multiplier_SunFlare>().rotateSpeed = 20f;
        Kit.Text("MultiplierCount", canvas).gameObject.AddComponent<anim_multiplierCount>().multiplierSprite = multiplierSprite;
        GameObject bounce = Kit.UI("ScoreBounce", canvas, new Vector3(0, 230, 0));
        bounce.AddComponent<anim_scoreBounce>().scoreBounceAnimator = bounce.AddComponent<Animator>();
    }
}
