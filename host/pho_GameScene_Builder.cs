/*
 * Builds the pho scene: a camera with jitter, audio with looping music, a score text, a
 * full-screen tint image, and a managers object carrying the gameplay, screen fade, background,
 * health and obstacle managers. Helper methods build the prefabs. Scenery makes background
 * elements, FuelPrefab makes fuel that holds its own shockwave prefab, and ObstaclePrefab makes
 * obstacles that hold a death effect. Flame makes the phoenix's two particle children. The tint
 * and score objects are created first so the fade and gameplay managers can be given them.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>pho: the phoenix steers up and down past scrolling obstacles and keeps its fire alive by catching fuel.</summary>
public static class pho_GameScene_Builder
{
    public static void Build()
    {
        Kit.Camera(0f, 0f, 7.5f).gameObject.AddComponent<camera_Jitter>().isCameraJitterActive = true;
        AudioManager audio = Kit.Audio<pho_AudioList>().GetComponent<AudioManager>();
        audio.musicSource.clip = Kit.Clip("music");
        audio.musicSource.loop = true;
        // The music is started at build time and set to loop, so it plays from the moment the
        // scene is built.
        audio.musicSource.Play();
        Kit.Steam();

        Text score = Kit.Text("Score", null, "0", new Vector3(0f, 260f, 0f));
        score.fontSize = 40;
        Image tint = Kit.Image("Screen Tint");
        // The tint starts fully transparent, the same as fade.startingColour, so it hides nothing
        // at first. The fade's target is a dark red at alpha 0.8.
        tint.color = Color.clear;

        GameObject managers = Kit.Managers();
        pho_Gameplay_Manager gm = managers.AddComponent<pho_Gameplay_Manager>();
        gm.scoreTextObject = score.gameObject;
        gm.scoreRateChange = 5f;
        gm.gameOverTimer = 2f;
        pho_ScreenFade fade = managers.AddComponent<pho_ScreenFade>();
        fade.fadeObject = tint.gameObject;
        fade.startingColour = Color.clear;
        fade.targetColour = new Color(0.2f, 0f, 0f, 0.8f);
        pho_Background_Manager bm = managers.AddComponent<pho_Background_Manager>();
        bm.backgroundElementsSpeed = 2f;
        bm.scenerySpawnTimer_Reset = 0.5f;
        // Island and mountain share the speed of 2 and the spawn reset of 0.5. Clouds below move
        // more slowly, at 0.6, and take their spawn timing from a curve.
        bm.sceneryPrefabArray = new[] { Scenery("island"), Scenery("mountain") };
        bm.cloudElementsSpeed = 0.6f;
        bm.cloudSpawnTimer_Reset = Kit.Curve(0f, 1f, 1f, 3f);
        bm.cloudPrefab = Scenery("cloud");
        pho_Health_Manager hm = managers.AddComponent<pho_Health_Manager>();
        hm.healthSpawnTimer_Reset = 2.5f;
        hm.healthElementsSpeed = 4f;
        hm.healthPrefab = FuelPrefab();
        pho_Obstacle_Manager om = managers.AddComponent<pho_Obstacle_Manager>();
        om.obstacleElementsSpeed = 5f;
        om.obstaclePrefab = ObstaclePrefab();
        om.obstacleSpawnTimer_Curve = Kit.Curve(0f, 1.5f, 1f, 0.5f);
        om.obstacleSpawnTimer_Multiplier = 60f;

        // The phoenix starts at x = -6, left of centre, and carries the Player tag.
        GameObject phoenix = Kit.Obj("Phoenix", "Player", new Vector3(-6f, 0f, 0f));
        Kit.Renderer(phoenix);
        Kit.Circle(phoenix, 0.5f);
        Kit.Body(phoenix);
        pho_Phoenix_Behaviour pb = phoenix.AddComponent<pho_Phoenix_Behaviour>();
        pb.phoenix_MoveSpeed = 5f;
        pb.lifeValue_Reset = 100f;
        pb.roar_AnimCurve = Kit.Curve(0f, 1f, 1f, 0.1f);
        pb.fade_AnimCurve = Kit.Curve(0f, 0f, 1f, 1f);
        pb.shake_AnimCurve = Kit.Curve(0f, 0f, 1f, 0.3f);
        // Both children come from Flame with the same colours and rates. Flames passes stream
        // false and Wings passes stream true.
        pb.particleEmitterObjects = new[] { Flame(phoenix, "Flames", false), Flame(phoenix, "Wings", true) };
    }

    /// <summary>
    /// Adds a named child to the phoenix, with a ParticleSystem that is started at once. It also
    /// adds a colour component with two low colours (dark red and red), two high colours (orange
    /// and yellow), a curve, and stream rates from 5 to 30. The stream flag is the only setting
    /// that varies between calls.
    /// </summary>
    static GameObject Flame(GameObject phoenix, string name, bool stream)
    {
        GameObject flame = Kit.Child(phoenix, name);
        flame.AddComponent<ParticleSystem>().Play();
        pho_Random_Particle_Colour colour = flame.AddComponent<pho_Random_Particle_Colour>();
        colour.colour1_Low = new Color(0.5f, 0f, 0f, 1f);
        colour.colour2_Low = Color.red;
        colour.colour1_High = new Color(1f, 0.5f, 0f, 1f);
        colour.colour2_High = Color.yellow;
        colour.colourChange_Curve = Kit.Curve(0f, 0f, 1f, 1f);
        colour.isStream = stream;
        colour.streamRate_Min = 5f;
        colour.streamRate_Max = 30f;
        return flame;
    }

    /// <summary>A background element: the manager sets its speed.</summary>
    static GameObject Scenery(string name)
    {
        GameObject g = Kit.Prefab(name);
        Kit.Renderer(g);
        g.AddComponent<pho_Background_Movement>();
        return g;
    }

    static GameObject FuelPrefab()
    {
        GameObject fuel = Kit.Prefab("fuel");
        Kit.Renderer(fuel, new Color(1f, 0.6f, 0f, 1f));
        Kit.Circle(fuel, 0.4f, true);
        // The shockwave is its own prefab, reachable only through the fuel's
        // pho_Health_Behaviour.shockwavePrefab.
        GameObject shockwave = Kit.Prefab("shockwave");
        Kit.Renderer(shockwave, new Color(1f, 0.8f, 0.2f, 0.6f));
        // The shockwave is set for a single loop of 0.5 seconds, growing with a size multiplier of
        // 3, and has destroyOnCompletion set.
        simpleScale grow = shockwave.AddComponent<simpleScale>();
        grow.isScaleActive = true;
        grow.isGettingBigger = true;
        grow.scalingCurve = Kit.Curve(0f, 0f, 1f, 1f);
        grow.numberOfLoops = 1;
        grow.scaleTimeInSeconds = 0.5f;
        grow.scaleSizeMultiplier = 3f;
        grow.destroyOnCompletion = true;
        fuel.AddComponent<pho_Health_Behaviour>().shockwavePrefab = shockwave;
        return fuel;
    }

    static GameObject ObstaclePrefab()
    {
        GameObject obstacle = Kit.Prefab("obstacle");
        Kit.Renderer(obstacle, Color.gray);
        Kit.Box(obstacle, 1f, 1f, true);
        // The death effect is a separate red prefab with a started particle system, held only by
        // the obstacle behaviour.
        GameObject death = Kit.Prefab("phoenix death");
        Kit.Renderer(death, Color.red);
        death.AddComponent<ParticleSystem>().Play();
        obstacle.AddComponent<pho_Obstacle_Behaviour>().phoenixDeathEffectPrefab = death;
        return obstacle;
    }
}
