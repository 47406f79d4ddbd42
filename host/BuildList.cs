/*
 * Maps each scene name to the builder method that creates its objects, in build-index order.
 * Register clears the engine's build list and hands it every pair, and Scenes exposes the names
 * alone in that same order.
 */
using System;
using UnityEngine;

/// <summary>
/// The build list: scene names by build index, each with the builder that creates its objects.
/// </summary>
public static class BuildList
{
    /// <summary>
    /// A scene's position in this array is its build index: Menu_Scene is 0, Results_Scene 1 and
    /// Arc_GameScene 17.
    /// </summary>
    static readonly (string name, Action build)[] scenes =
    {
        ("Menu_Scene", Menu_Scene_Builder.Build), ("Results_Scene", Results_Scene_Builder.Build),
        ("Ven_GameScene", Ven_GameScene_Builder.Build), ("sbd_GameScene", sbd_GameScene_Builder.Build),
        ("gv_GameScene_Viral", gv_GameScene_Viral_Builder.Build), ("gv_GameScene_Panic", gv_GameScene_Panic_Builder.Build),
        ("wcip_GameScene_Peace", wcip_GameScene_Peace_Builder.Build), ("wcip_GameScene_Legion", wcip_GameScene_Legion_Builder.Build),
        ("wcip_GameScene_Broken", wcip_GameScene_Broken_Builder.Build), ("ww_GameScene_Jump", ww_GameScene_Jump_Builder.Build),
        ("ww_GameScene_Flip", ww_GameScene_Flip_Builder.Build), ("ln_GameScene", ln_GameScene_Builder.Build),
        ("obl_GameScene", obl_GameScene_Builder.Build), ("pho_GameScene", pho_GameScene_Builder.Build),
        ("ura_GameScene", ura_GameScene_Builder.Build), ("SE_GameScene", SE_GameScene_Builder.Build),
        ("Jam_GameScene", Jam_GameScene_Builder.Build), ("Arc_GameScene", Arc_GameScene_Builder.Build),
        ("TA_GameScene", TA_GameScene_Builder.Build),
    };

    /// <summary>
    /// Scenes is computed once from the same array, so each name keeps the index it has in the
    /// registration order.
    /// </summary>
    public static readonly string[] Scenes = Array.ConvertAll(scenes, s => s.name);

    public static void Register()
    {
        // Clearing first means the list ends up holding exactly these scenes in this order, even
        // if Register is called again.
        Engine.ClearBuildList();
        foreach (var scene in scenes) Engine.RegisterScene(scene.name, scene.build);
    }
}
