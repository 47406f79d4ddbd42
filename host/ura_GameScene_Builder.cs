/*
 * Builds the ura scene in one pass. It creates the camera and audio, and a HUD canvas with sliding
 * border and notification panels. It then adds the planet with its explosion prefab, four orbiting
 * moons, a managers object with gameplay, HUD, wave, enemy and launcher components, and a restart
 * button. HUD objects come first because the planet collision, HUD manager and wave controller are
 * given references to them. Effect and Scaler are shared recipes for fading and growing sprites,
 * reused with different colours and timings. For each enemy setting, the wave controller gets a
 * start value, a per-wave step and a limit.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ura_GameScene: a planet with four moons under attack from enemy missiles and UFOs; clicks send missiles whose explosions destroy them, wave after wave.
/// </summary>
public static class ura_GameScene_Builder
{
    public static void Build()
    {
        Kit.Camera(0, 0, 15);
        // Only clipMissileExplosion is assigned here, as an array of two clips.
        Kit.Audio<ura_AudioList>().GetComponent<ura_AudioList>().clipMissileExplosion = new[] { Kit.Clip("clipMissileExplosion1"), Kit.Clip("clipMissileExplosion2") };
        Kit.Steam();

        // The HUD, a camera canvas of 800x600 pixels scaled to the camera's view: score and ammo on
        // the borders, wave results on the notification panels.
        GameObject canvas = Kit.Canvas();
        canvas.transform.localScale = new Vector3(0.05f, 0.05f, 1);
        // Each border slides 60 units away from the centre: the top one upward from y = 280 and
        // the bottom one downward from y = -280.
        GameObject topBorder = Panel("TopBorder", canvas, new Vector3(0, 280, 0), Vector3.up, 60);
        topBorder.AddComponent<ura_HUD_Border_Behaviour>();
        Text score = Kit.Text("ScoreText", topBorder.transform, "0");
        GameObject bottomBorder = Panel("BottomBorder", canvas, new Vector3(0, -280, 0), Vector3.down, 60);
        bottomBorder.AddComponent<ura_HUD_Border_Behaviour>();
        // There are ten ammo icons with IDs 1 to 10, placed at x = -225 + 50 × id. That puts id 1
        // at -175 and id 10 at 275, and each icon stores its own ID.
        for (int id = 1; id <= 10; id++)
        {
            GameObject ammo = Kit.Image("Ammo" + id, bottomBorder.transform, new Vector3(-225 + 50 * id, 0, 0)).gameObject;
            ammo.tag = "ammoUI";
            ura_Ammo_UI_Behaviour icon = ammo.AddComponent<ura_Ammo_UI_Behaviour>();
            icon.ammoUI_ID = id;
            icon.startColour = Color.white;
            icon.fadeColour = new Color(1, 1, 1, 0.9f);
        }
        // The notification panels slide 400 units, far more than the 60-unit borders, and sit at y
        // = 120 and y = -120.
        GameObject topPanel = Panel("TopNotification", canvas, new Vector3(0, 120, 0), Vector3.up, 400);
        Text wave = Kit.Text("WaveText", topPanel.transform, "Wave 1");
        Kit.Text("CompleteText", topPanel.transform, "Complete", new Vector3(0, -40, 0));
        GameObject bottomPanel = Panel("BottomNotification", canvas, new Vector3(0, -120, 0), Vector3.down, 400);
        // Four moon icons sit at x = -150, -50, 50 and 150, one for each moon built below. Each
        // gets the same four colours: invisible, visible, alive and dead.
        for (int i = 0; i < 4; i++)
        {
            GameObject moonIcon = Kit.Image("MoonIcon" + (i + 1), bottomPanel.transform, new Vector3(-150 + 100 * i, 0, 0)).gameObject;
            moonIcon.tag = "MoonUI";
            ura_Moon_UI_Behaviour stamp = moonIcon.AddComponent<ura_Moon_UI_Behaviour>();
            stamp.invisibleColour = new Color(1, 1, 1, 0);
            stamp.visibleColour = Color.white;
            stamp.aliveColour = Color.green;
            stamp.deadColour = Color.red;
        }
        Text friendlyFire = Kit.Text("FriendlyFireText", canvas.transform, "Friendly Fire! -5 shots", new Vector3(0, 200, 0));
        // The friendly-fire text is disabled at build time. Its GameObject and a timer reset of 2
        // are handed to the HUD manager below.
        friendlyFire.enabled = false;
        friendlyFire.gameObject.AddComponent<ura_SimpleColourCycle>().colourVarianceRange = 0.3f;
        Text theEnd = Kit.Text("TheEndText", canvas.transform, "The End");
        // The End starts at alpha 0 and is passed to the planet collision component together with
        // both borders.
        theEnd.color = new Color(1, 1, 1, 0);
        // The record text gets a flashing component with a 0.5 reset. No other reference to it is
        // kept here.
        Kit.Text("RecordText", canvas.transform, "New Record!", new Vector3(0, -60, 0)).gameObject.AddComponent<ura_RecordFlashingText>().flashTimerReset = 0.5f;

        GameObject planet = Kit.Obj("Planet", "planet");
        Kit.Renderer(planet, new Color(0.3f, 0.5f, 1f));
        // The planet is a circle of radius 2, spinning about the z axis at speed 10 from a random
        // starting rotation.
        Kit.Circle(planet, 2f, true);
        ura_Planet_Collision planetCollision = planet.AddComponent<ura_Planet_Collision>();
        planetCollision.planetExplosionPrefab = PlanetExplosionPrefab();
        planetCollision.theEndText = theEnd;
        planetCollision.topBorderObject = topBorder;
        planetCollision.bottomBorderObject = bottomBorder;
        ura_SimpleRotation spin = planet.AddComponent<ura_SimpleRotation>();
        spin.rotateVector = Vector3.forward;
        spin.rotateSpeed = 10f;
        spin.isRandomStartRotation = true;

        // One explosion prefab and one shockwave prefab are made here and shared by all four
        // moons. The explosion waits 0.2 and fades over 1. The shockwave grows from 0 to 6 at
        // speed 8.
        GameObject moonExplosion = Effect("MoonExplosion", new Color(1f, 0.6f, 0.2f), 0.2f, 1f);
        GameObject moonShockwave = Scaler("MoonShockwave", new Color(1f, 1f, 1f, 0.5f), 0f, 6f, 8f);
        for (int i = 0; i < 4; i++)
        {
            // The angles 0, π/2, π and 3π/2 place the moons at about (4.5, 0), (0, 4.5), (-4.5, 0)
            // and (0, -4.5), 4.5 units from the planet.
            float angle = i * Mathf.PI / 2;
            GameObject moon = Kit.Obj("Moon" + (i + 1), null, new Vector3(Mathf.Cos(angle), Mathf.Sin(angle), 0) * 4.5f);
            Kit.Renderer(moon, Color.grey);
            Kit.Circle(moon, 0.6f, true);
            // All moons share orbit speed 20. Only their starting angle differs.
            moon.AddComponent<ura_Moon_Behaviour>().orbitSpeed = 20f;
            ura_Moon_Collision moonCollision = moon.AddComponent<ura_Moon_Collision>();
            moonCollision.moonExplosionEffectPrefab = moonExplosion;
            moonCollision.moonExplosionShockwavePrefab = moonShockwave;
        }

        GameObject managers = Kit.Managers();
        ura_Gameplay_Manager gameplay = managers.AddComponent<ura_Gameplay_Manager>();
        // An enemy kill is worth 10 points, each moon bonus 100 and each ammo bonus 5.
        gameplay.scoreForEnemyKill = 10;
        gameplay.scoreMoonBonus = 100;
        gameplay.scoreAmmoBonus = 5;
        gameplay.gameScoreText = score;

        ura_HUD_Manager hud = managers.AddComponent<ura_HUD_Manager>();
        hud.waveNotificationObject = wave.gameObject;
        hud.topBorderObject = topBorder;
        hud.bottomBorderObject = bottomBorder;
        // AnimationCurve.Linear(0, 0, 1, 1) rises evenly from 0 to 1 over times 0 to 1.
        hud.hudShakeAnimationCurve = AnimationCurve.Linear(0, 0, 1, 1);
        hud.negativeColour = new Color(1f, 0.1f, 0.1f);
        hud.risingScorePrefab = RisingScorePrefab();
        hud.friendlyFireTextObject = friendlyFire.gameObject;
        hud.friendlyFireTimerReset = 2f;

        ura_Wave_Controller waves = managers.AddComponent<ura_Wave_Controller>();
        waves.topNotificationObject = topPanel;
        waves.bottomNotificationObject = bottomPanel;
        // Each line sets a start, a per-wave step and a limit. For missile count, adding the step
        // of 2 to the start of 4 eighteen times reaches the limit of 40.
        waves.wave_EnemyMissile_SpawnAmount_Start = 4; waves.wave_EnemyMissile_SpawnAmount_Upgrade = 2; waves.wave_EnemyMissile_SpawnAmount_Max = 40;
        // The step is negative here, so the values fall: 2.1 minus 0.1 fifteen times gives the end
        // value 0.6.
        waves.wave_EnemyMissile_ReloadTime_Start = 2.1f; waves.wave_EnemyMissile_ReloadTime_Upgrade = -0.1f; waves.wave_EnemyMissile_ReloadTime_Max = 0.6f;
        // Missile speed goes from 1.8 to 5 in steps of 0.2, which takes 16 steps.
        waves.wave_EnemyMissile_MissileSpeed_Start = 1.8f; waves.wave_EnemyMissile_MissileSpeed_Upgrade = 0.2f; waves.wave_EnemyMissile_MissileSpeed_Max = 5f;
        // Split chance goes from 0.1 to 0.6 in steps of 0.1, which takes 5 steps.
        waves.wave_EnemyMissile_MissileSplitChance_Start = 0.1f; waves.wave_EnemyMissile_MissileSplitChance_Upgrade = 0.1f; waves.wave_EnemyMissile_MissileSplitChance_Max = 0.6f;
        // UFO spawn chance goes from 5 to 40 in steps of 5, which takes 7 steps.
        waves.wave_EnemyMissile_UFOSpawnChance_Start = 5f; waves.wave_EnemyMissile_UFOSpawnChance_Upgrade = 5f; waves.wave_EnemyMissile_UFOSpawnChance_Max = 40f;
        // UFO move speed goes from 8 to 30 in steps of 2, which takes 11 steps.
        waves.wave_EnemyMissile_UFOMoveSpeed_Start = 8f; waves.wave_EnemyMissile_UFOMoveSpeed_Upgrade = 2f; waves.wave_EnemyMissile_UFOMoveSpeed_Max = 30f;

        ura_Enemy_Manager enemies = managers.AddComponent<ura_Enemy_Manager>();
        enemies.enemyMissilePrefab = EnemyMissilePrefab();
        // The spawn radius of 18 is larger than the UFO orbit radius of 15 and the moon distance
        // of 4.5.
        enemies.enemyMissileSpawnRadius = 18f;
        enemies.chanceOfMissileSplit = 0.2f;
        enemies.enemyMissileSpawnEffectPrefab = Effect("EnemyMissileSpawnEffect", Color.red, 0f, 0.5f);
        enemies.ufoSpawnEffectPrefab = UFOSpawnEffectPrefab();
        enemies.ufoPrefab = UFOPrefab();
        // The UFO residual effect grows from 1 to 3 at speed 4.
        enemies.ufoResidualEffectPrefab = Scaler("UFOResidualEffect", new Color(0.5f, 1f, 0.5f, 0.5f), 1f, 3f, 4f);

        ura_LaunchPlayerMissiles launcher = managers.AddComponent<ura_LaunchPlayerMissiles>();
        // The launcher receives three separate prefabs: the reticule, the player missile and the
        // explosion.
        launcher.reticulePrefab = ReticulePrefab();
        launcher.missilePrefab = PlayerMissilePrefab();
        launcher.explosionPrefab = ExplosionPrefab();

        // The button is wired to the gameplay manager's RestartGame, at (330, -230) on the canvas.
        Kit.Button("RestartButton", gameplay.RestartGame, canvas.transform, new Vector3(330, -230, 0));
    }

    // A HUD panel that slides in and out along a direction.
    static GameObject Panel(string name, GameObject canvas, Vector3 position, Vector3 slideDirection, float moveDistance)
    {
        // Each panel is an Image on the canvas. The toggle takes the caller's direction and
        // distance, and every panel shares slide speed 800.
        GameObject panel = Kit.Image(name, canvas.transform, position).gameObject;
        ura_UI_Panel_Position_Toggle toggle = panel.AddComponent<ura_UI_Panel_Position_Toggle>();
        toggle.slideDirectionVector = slideDirection;
        toggle.moveDistance = moveDistance;
        toggle.slideSpeed = 800f;
        return panel;
    }

    // A sprite that waits, fades out and removes itself.
    static GameObject Effect(string name, Color colour, float delay, float fadeTime)
    {
        // Only the delay and fade time vary between uses. MoonExplosion waits 0.2 and fades over
        // 1, and the missile spawn effect fades over 0.5 with no delay.
        GameObject effect = Kit.Prefab(name);
        Kit.Renderer(effect, colour);
        ura_SimpleFade fade = effect.AddComponent<ura_SimpleFade>();
        fade.fadeDelay = delay;
        fade.fadeTimeInSeconds = fadeTime;
        return effect;
    }

    // A sprite that grows to a size and removes itself.
    static GameObject Scaler(string name, Color colour, float start, float max, float speed)
    {
        // isGettingBigger is always true here, so the uses differ only in colour and numbers: moon
        // shockwave 0 to 6 at 8, UFO residual 1 to 3 at 4, and enemy explosion 0.5 to 2 at 4.
        GameObject effect = Kit.Prefab(name);
        Kit.Renderer(effect, colour);
        ura_SimpleScale scale = effect.AddComponent<ura_SimpleScale>();
        scale.isGettingBigger = true;
        scale.scaleValueStart = start;
        scale.scaleValueMax = max;
        scale.scaleSpeed = speed;
        return effect;
    }

    static GameObject PlanetExplosionPrefab()
    {
        GameObject explosion = Kit.Prefab("PlanetExplosion");
        Kit.Renderer(explosion);
        ura_Planet_ExplosionShockwave shockwave = explosion.AddComponent<ura_Planet_ExplosionShockwave>();
        shockwave.explosionExpandSpeed = 4f;
        shockwave.explosionColour = new Color(1f, 0.5f, 0.1f);
        return explosion;
    }

    static GameObject RisingScorePrefab()
    {
        GameObject rising = Engine.Prefab("RisingScore", typeof(RectTransform));
        Text text = Kit.Text("RisingScoreText", rising.transform);
        // The rising-score behaviour goes on the text child, not on the RectTransform root. Its
        // curve falls evenly from 1 at time 0 to 0 at time 1.
        text.gameObject.AddComponent<ura_RisingScoreParent_Behaviour>().risingScoreAnimation = AnimationCurve.Linear(0, 1, 1, 0);
        return rising;
    }

    static GameObject EnemyMissilePrefab()
    {
        GameObject missile = Kit.Prefab("EnemyMissile", "missileEnemy");
        Kit.Renderer(missile, Color.red);
        Kit.Box(missile, 0.3f, 0.6f);
        Kit.Body(missile);
        ura_Enemy_Missile_Behaviour behaviour = missile.AddComponent<ura_Enemy_Missile_Behaviour>();
        // The trail is a separate prefab with a particle system, reachable only through the
        // missile behaviour.
        behaviour.trailPrefab = Kit.Prefab("EnemyMissileTrail");
        behaviour.trailPrefab.AddComponent<ParticleSystem>();
        behaviour.accuracyVariation = 1.5f;
        behaviour.missileSplitMagnitude = 1f;
        return missile;
    }

    static GameObject UFOSpawnEffectPrefab()
    {
        GameObject effect = Kit.Prefab("UFOSpawnEffect");
        Kit.Renderer(effect, Color.green);
        ura_UFO_SpawnEffect behaviour = effect.AddComponent<ura_UFO_SpawnEffect>();
        // The UFO spawn effect uses a scale reset of 3, a minimum of 1 and a duration of 1.
        behaviour.scaleValueReset = 3f;
        behaviour.scaleValueMinimum = 1f;
        behaviour.effectDuration = 1f;
        return effect;
    }

    static GameObject UFOPrefab()
    {
        GameObject ufo = Kit.Prefab("UFO", "ufo");
        Kit.Renderer(ufo, Color.green);
        Kit.Circle(ufo, 0.6f);
        Kit.Body(ufo);
        ura_UFO_Movement movement = ufo.AddComponent<ura_UFO_Movement>();
        // The UFO orbit radius of 15 lies inside the enemy missile spawn radius of 18.
        movement.ufoOrbitRadius = 15f;
        movement.ufoOrbitSpeed = 0.6f;
        ufo.AddComponent<ura_UFO_FiringSequence>().firingTimerReset = 2.5f;
        return ufo;
    }

    static GameObject ReticulePrefab()
    {
        GameObject reticule = Kit.Prefab("Reticule");
        // The reticule's renderer colour has alpha 0.
        Kit.Renderer(reticule, new Color(1, 1, 1, 0));
        reticule.AddComponent<ura_Reticule_Behaviour>();
        return reticule;
    }

    static GameObject PlayerMissilePrefab()
    {
        GameObject missile = Kit.Prefab("PlayerMissile", "missilePlayer");
        Kit.Renderer(missile, Color.cyan);
        missile.AddComponent<ura_Player_Missile_Behaviour>().missileMoveSpeed = 12f;
        return missile;
    }

    static GameObject ExplosionPrefab()
    {
        GameObject explosion = Kit.Prefab("Explosion", "explosion");
        // The starting scale of 0.2 matches explosionScaleReset of 0.2. maxExplosionSize of 4 is
        // twenty times that.
        explosion.transform.localScale = new Vector3(0.2f, 0.2f, 1);
        Kit.Renderer(explosion, Color.cyan);
        Kit.Circle(explosion, 0.5f, true);
        Kit.Body(explosion);
        ura_Explosion_Behaviour behaviour = explosion.AddComponent<ura_Explosion_Behaviour>();
        behaviour.explosionScaleReset = 0.2f;
        behaviour.explosionScaleSpeed = 6f;
        behaviour.explosionRotateSpeed = 2f;
        behaviour.maxExplosionSize = 4f;
        behaviour.enemyExplosionEffectPrefab = Scaler("EnemyExplosion", new Color(1f, 0.8f, 0.3f), 0.5f, 2f, 4f);
        return explosion;
    }
}
