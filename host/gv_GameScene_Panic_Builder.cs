/*
 * Builds the set-up shared by the gv scenes and, on its own, the Panic scene. Common makes the
 * camera, audio, background, pulsing score text, gameplay manager and virus manager. It also
 * builds the virus prefab with its effect prefabs, then returns the virus manager so another
 * builder can add its own settings on top. Build calls Common and adds nothing.
 */
using UnityEngine;

/// <summary>gv Panic: 77 viruses on an 11 x 7 grid mutate on the outbreak clock; also the set-up both gv scenes share.</summary>
public static class gv_GameScene_Panic_Builder
{
    public static void Build() { Common(); }

    /// <summary>Camera, audio, background, score text and the managers with the virus prefab; returns the virus manager.</summary>
    public static gv_VirusManager Common()
    {
        // The camera and the background both sit at x 5, y 3, so the background is centred on the
        // view, further back at z 10.
        Kit.Camera(5f, 3f).gameObject.AddComponent<camera_Bounce>();
        Kit.Audio<gv_AudioList>();
        Kit.Steam();

        GameObject background = Kit.Obj("Background", null, new Vector3(5f, 3f, 10f));
        Kit.Renderer(background, new Color(0.1f, 0.1f, 0.2f, 1f));
        gv_BackgroundBehaviour bb = background.AddComponent<gv_BackgroundBehaviour>();
        bb.sceneScaleFactor = 12f;
        bb.rotateSpeed = 5f;
        bb.backgroundScaleCurve = Kit.Curve(0f, 1f, 0.5f, 1.1f, 1f, 1f);

        UnityEngine.UI.Text score = Kit.Text("Score", null, "0", new Vector3(0f, 260f, 0f));
        score.fontSize = 40;
        score.gameObject.AddComponent<uiSimplePulse>().pulseActionSpeed = 40f;

        GameObject managers = Kit.Managers();
        gv_GameplayManager gm = managers.AddComponent<gv_GameplayManager>();
        gm.gameScoreTextObject = score.gameObject;
        gm.gameover_DelayTimer = 3f;
        gv_VirusManager vm = managers.AddComponent<gv_VirusManager>();
        vm.virusPrefab = VirusPrefab();
        vm.virusOutbreakActive = true;
        // The timer starts at 2 with a step of 0.5 and a floor of 0.5, so three steps of 0.5
        // separate the start from the floor.
        vm.virusMutationTimerStart = 2f;
        vm.virusMutationTimerIncrement = 0.5f;
        vm.virusMutationTimerMin = 0.5f;
        // The manager is returned so the Viral builder can set its spawn point, timer and maximum
        // on the same object.
        return vm;
    }

    static GameObject VirusPrefab()
    {
        GameObject virus = Kit.Prefab("virus", "virus");
        Kit.Renderer(virus);
        Kit.Body(virus, false, 1f);
        Kit.Circle(virus);
        gv_VirusBehaviour vb = virus.AddComponent<gv_VirusBehaviour>();
        Color[] colours = { Color.green, Color.yellow, new Color(1f, 0.5f, 0f, 1f), Color.red };
        vb.virusElements = new gv_VirusAttributes[4];
        // One attribute set per level, 0 to 3, with every field taken from i. For i = 2 that is
        // the name "level 2", the sprite "virus2", orange, and an activity multiplier of 3.
        for (int i = 0; i < 4; i++)
            vb.virusElements[i] = new gv_VirusAttributes { virusLevel = i, virusName = "level " + i, virusSprite = Kit.Sprite("virus" + i), virusColour = colours[i], virusActivityMultiplier = 1f + i };
        vb.virusPulse = Kit.Curve(0f, 0.45f, 0.5f, 0.55f, 1f, 0.45f);
        vb.virusTwitchTimer_Reset = 1f;
        vb.forceMagnitude = 3000f;

        GameObject shockwave = Kit.Prefab("shockwave", "explosion");
        Kit.Renderer(shockwave, new Color(1f, 0f, 0f, 0.5f));
        Kit.Circle(shockwave, 0.5f, true);
        shockwave.AddComponent<gv_ShockwaveBehaviour>().explosionSpeed = 4f;
        vb.virusShockwavePrefab = shockwave;

        GameObject explosion = Kit.Prefab("explosion", "explosion");
        // The explosion starts at 1% scale, so the grow component starts it from almost nothing.
        // That component is set for one loop over 0.5 seconds with a size multiplier of 1.2.
        explosion.transform.localScale = new Vector3(0.01f, 0.01f, 1f);
        Kit.Renderer(explosion, new Color(1f, 0.5f, 0f, 1f));
        Kit.Circle(explosion, 1f, true);
        simpleScale grow = explosion.AddComponent<simpleScale>();
        grow.isScaleActive = true;
        grow.isGettingBigger = true;
        grow.scalingCurve = Kit.Curve(0f, 0f, 1f, 1f);
        grow.numberOfLoops = 1;
        grow.scaleTimeInSeconds = 0.5f;
        grow.scaleSizeMultiplier = 1.2f;
        grow.destroyOnCompletion = true;
        vb.virusExplosionPrefab = explosion;
        vb.virusPopEffectPrefab = Kit.Effect("pop");
        // Only the pop effect gets a ParticleSystem; the splat effect is left as Kit.Effect
        // returns it.
        vb.virusPopEffectPrefab.AddComponent<ParticleSystem>();
        vb.virusSplatEffectPrefab = Kit.Effect("splat");
        return virus;
    }
}
