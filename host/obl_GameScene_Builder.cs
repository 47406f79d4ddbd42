/*
 * Builds the obl scene in code: a jittering camera with audio, a canvas with a score text and
 * reload button, one managers object holding the gameplay and debris managers, and the player with
 * movement and exhaust. Orb builds the debris and bonus prefabs. Each prefab then gets its own
 * collision component: debris carries a death explosion, and bonus carries a collect effect worth
 * 10 points. The managers exist before the reload button because the button is wired to the
 * gameplay manager's ReloadScene.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>obl: the player orbits the centre between two radii, collects bonuses and dodges the debris that appears on the ring.</summary>
public static class obl_GameScene_Builder
{
    public static void Build()
    {
        Camera cam = Kit.Camera(0f, 0f, 8f);
        camera_Jitter jitter = cam.gameObject.AddComponent<camera_Jitter>();
        jitter.isCameraJitterActive = true;
        jitter.jitterScale_Position = 0.05f;
        Kit.DeathSpin(cam);
        Kit.Audio<obl_AudioList>();
        Kit.Steam();

        GameObject canvas = Kit.Canvas();
        Text score = Kit.Text("Score", canvas.transform, "0", new Vector3(0f, 260f, 0f));

        GameObject managers = Kit.Managers();
        obl_Gameplay_Manager gm = managers.AddComponent<obl_Gameplay_Manager>();
        gm.isPlayerAlive = true;
        gm.scoreTextObject = score.gameObject;
        gm.scoreMultiplierRange = 2f;
        obl_Debris_Manager dm = managers.AddComponent<obl_Debris_Manager>();
        dm.isDebrisSpawning = true;
        dm.isBonusSpawning = true;
        // spawnRadius 4 equals the player's starting distance from the centre, (4, 0, 0), which
        // lies midway between radius_Min 2 and radius_Max 6 set below.
        dm.spawnRadius = 4f;
        dm.timeToScaleThroughDifficulty_Max = 60f;
        // The curve's first value, 3, equals debrisSpawnTimer_Reset below, and its second value is
        // 0.5.
        dm.debrisSpawnTimerCurve = Kit.Curve(0f, 3f, 1f, 0.5f);
        dm.debrisSpawnTimer_Reset = 3f;
        dm.bonusSpawnTimer_Reset = 5f;
        dm.debrisPrefab = Orb("Debris");
        // The collision component and its explosion prefab are added to the prefab object itself,
        // so they belong to the prefab the debris manager holds.
        dm.debrisPrefab.AddComponent<obl_Debris_Collision>().playerDeathExplosionPrefab = Kit.Effect("deathExplosion", 1f);
        dm.bonusPrefab = Orb("Bonus");
        obl_Bonus_Collision bonus = dm.bonusPrefab.AddComponent<obl_Bonus_Collision>();
        bonus.bonusCollectEffectPrefab = Kit.Effect("bonusEffect", 0.5f);
        bonus.gameScoreValue = 10;

        Kit.Button("ReloadButton", gm.ReloadScene, canvas.transform, new Vector3(340f, 260f, 0f));

        GameObject player = Kit.Obj("Player", "Player", new Vector3(4f, 0f, 0f));
        // Turned so that its up, where the exhaust puffs go, points behind it on its anticlockwise orbit.
        player.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
        Kit.Renderer(player);
        Kit.Circle(player, 0.3f);
        Kit.Body(player);
        obl_Player_Movement move = player.AddComponent<obl_Player_Movement>();
        move.playerMove_Speed_Start = 30f;
        // The top speed of 90 is three times the starting speed of 30.
        move.playerMove_Speed_Max = 90f;
        move.radius_Min = 2f;
        move.radius_Max = 6f;
        move.radiusChangeSpeed = 0.05f;
        obl_Player_Exhaust exhaust = player.AddComponent<obl_Player_Exhaust>();
        exhaust.isExhaustActive = true;
        exhaust.exhaustTimer_Reset = 0.2f;
        exhaust.exhaustEffectPrefab = Kit.Effect("exhaust", 0.5f);
    }

    /// <summary>
    /// Debris and bonus share this shape: a prefab with a renderer and a circle of radius 0.4,
    /// given the same true flag. The caller adds the behaviour that makes them differ.
    /// </summary>
    static GameObject Orb(string name)
    {
        GameObject orb = Kit.Prefab(name);
        Kit.Renderer(orb);
        Kit.Circle(orb, 0.4f, true);
        return orb;
    }
}
