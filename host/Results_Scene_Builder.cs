/*
 * Builds the results scene in code: camera, audio list, Steam object and a Managers object holding
 * numberCountingUp, Analytics_Manager and achievement_Manager. Database() creates the GameDatabase
 * Results_Scene_Manager. Build fills in its title, icon, score and record objects and wires its
 * ReloadGame, BackToGameMenu and RecordScoreFlashingTest methods to two buttons and the score pop.
 * The menu builder calls the same Database(), so both scenes build the same per-build-index
 * tables.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>Results_Scene: the game just played, its counted-up score and record, and the Reload and Back buttons.</summary>
public static class Results_Scene_Builder
{
    public static void Build()
    {
        Kit.Camera();
        Kit.Audio<results_AudioList>();
        Kit.Steam();
        GameObject managers = Kit.Obj("Managers", "Managers");
        numberCountingUp counting = managers.AddComponent<numberCountingUp>();
        managers.AddComponent<Analytics_Manager>();
        managers.AddComponent<achievement_Manager>();

        Results_Scene_Manager results = Database();
        GameObject title = Kit.Text("Title", null, "", new Vector3(0, 200, 0)).gameObject;
        results.game_TitleText_Object = title;
        Decorate(title);
        GameObject icon = Kit.Image("Icon", null, new Vector3(0, 100, 0)).gameObject;
        results.game_Icon_Object = icon;
        simpleJitter jitter = icon.AddComponent<simpleJitter>();
        jitter.isJitterActive = true;
        jitter.scale_JitterMultiplierRange = 0.02f;
        simpleRotation spin = icon.AddComponent<simpleRotation>();
        spin.isRotationActive = true;
        spin.rotationAxis = Vector3.forward;
        spin.rotateSpeed = 10f;
        // The same score text goes to the results manager as game_FinalScore_Object and to the
        // counter as numberCount_TextObject.
        GameObject score = Kit.Text("Score").gameObject;
        results.game_FinalScore_Object = score;
        GameObject record = Kit.Text("Record", null, "", new Vector3(0, -60, 0)).gameObject;
        record.AddComponent<simpleFlashingText>().flashTimerReset = 0.25f;
        ui_Jitter shake = record.AddComponent<ui_Jitter>();
        shake.jitterDelayTimer_Reset = 0.1f;
        shake.jitterScale_Position = 2f;
        results.game_RecordScore_Object = record;

        counting.numberCount_TextObject = score;
        counting.numberCountingDuration = 2f;
        counting.audioFrequencyTimer_Reset = 0.1f;

        // The score pops once the count has ended; then the record check runs.
        simpleScale pop = score.AddComponent<simpleScale>();
        pop.isScaleActive = true;
        pop.isGettingBigger = true;
        // The pop's delay is taken from the counting duration, so with 2 s of counting it waits 2
        // s. It then runs for 0.3 s through scale 1, up to 1.3 at mid-time and back to 1, and on
        // completion calls RecordScoreFlashingTest.
        pop.scaleDelayTimer = counting.numberCountingDuration;
        pop.scalingCurve = Kit.Curve(0, 1, 0.5f, 1.3f, 1, 1);
        pop.scaleSizeMultiplier = 1f;
        pop.scaleTimeInSeconds = 0.3f;
        pop.numberOfLoops = 1;
        pop.eventToTriggerOnCompletion.AddListener(results.RecordScoreFlashingTest);

        Kit.Button("ReloadButton", results.ReloadGame, null, new Vector3(-100, -200, 0));
        Kit.Button("BackButton", results.BackToGameMenu, null, new Vector3(100, -200, 0));
    }

    /// <summary>The title grows in once and flickers between two colours.</summary>
    static void Decorate(GameObject title)
    {
        ui_SimpleTextScale grow = title.AddComponent<ui_SimpleTextScale>();
        grow.isScaleActive = true;
        grow.isGettingBigger = true;
        // The title's curve rises linearly from 0.5 to 1 over a single 0.5 s run, with a size
        // multiplier of 40.
        grow.scalingCurve = AnimationCurve.Linear(0, 0.5f, 1, 1);
        grow.numberOfLoops = 1;
        grow.scaleTimeInSeconds = 0.5f;
        grow.scaleSizeMultiplier = 40f;
        ui_SimpleColourFlicker flicker = title.AddComponent<ui_SimpleColourFlicker>();
        flicker.colourFlickerTimer_Reset = 0.2f;
        flicker.colourToFlicker = new[] { Color.white, Color.yellow };
    }

    /// <summary>The object tagged GameDatabase: names, icons and record keys of the 19 scenes by build index.</summary>
    public static Results_Scene_Manager Database()
    {
        Results_Scene_Manager database = Kit.Obj("GameDatabase", "GameDatabase").AddComponent<Results_Scene_Manager>();
        // The arrays are sized to BuildList.Scenes and indexed by build index. A scene named X
        // gets a blank sprite named X and the record key Record_X.
        int count = BuildList.Scenes.Length;
        database.game_Names = new string[count];
        database.game_Icons = new Sprite[count];
        database.game_RecordScore_Name = new string[count];
        for (int i = 0; i < count; i++)
        {
            database.game_Names[i] = BuildList.Scenes[i];
            database.game_Icons[i] = Kit.Sprite(BuildList.Scenes[i]);
            database.game_RecordScore_Name[i] = "Record_" + BuildList.Scenes[i];
        }
        return database;
    }
}
