using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The build list: scene names by build index. Each scene's objects come from the class named
/// after it plus "_Builder", whose static Build() creates them.
/// </summary>
public static class BuildList
{
    public static readonly string[] Scenes =
    {
        "Menu_Scene", "Results_Scene", "Ven_GameScene", "sbd_GameScene", "gv_GameScene_Viral", "gv_GameScene_Panic",
        "wcip_GameScene_Peace", "wcip_GameScene_Legion", "wcip_GameScene_Broken", "ww_GameScene_Jump", "ww_GameScene_Flip",
        "ln_GameScene", "obl_GameScene", "pho_GameScene", "ura_GameScene", "SE_GameScene", "Jam_GameScene",
        "Arc_GameScene", "TA_GameScene",
    };

    public static void Register()
    {
        Engine.ClearBuildList();
        foreach (string scene in Scenes)
        {
            string name = scene;
            MethodInfo build = typeof(BuildList).Assembly.GetType(name + "_Builder")?.GetMethod("Build");
            Engine.RegisterScene(name, build != null
                ? (Action)Delegate.CreateDelegate(typeof(Action), build)
                : () => Engine.Output.WriteLine("Scene " + name + " is not built yet"));
        }
    }
}
