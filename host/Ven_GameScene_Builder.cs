/*
 * Builds the Ven scene: camera and audio, two shaking UI bands holding the score text and charge
 * bar, the attacker and bullet prefabs, the managers that pool and spawn them, and the defender
 * with its explosion. Each prefab is built before the component that references it, and the
 * defender comes last as a scene object rather than a prefab.
 */
using UnityEngine;

/// <summary>Ven_GameScene: the defender at the centre, its bullet and attacker pools, the spawner, the score and charge bar.</summary>
public static class Ven_GameScene_Builder
{
    public static void Build()
    {
        Kit.Camera(0, 0, 8f);
        Kit.Audio<Ven_AudioList>();
        Kit.Steam();

        GameObject canvas = Kit.Canvas();
        Ven_UI_Shake top = Shake(Kit.UI("UI_Top", canvas.transform, new Vector3(0, 270, 0)));
        Ven_UI_Shake bottom = Shake(Kit.UI("UI_Bottom", canvas.transform, new Vector3(0, -270, 0)));
        // The score text and charge bar are children of the shaking bands, so they move with them;
        // the gameplay manager also gets the bands' objects themselves.
        GameObject scoreText = Kit.Text("ScoreText", top.transform, "0").gameObject;
        GameObject chargeBar = Kit.Image("ChargeBar", bottom.transform, default, 0f).gameObject;

        // A single explosion prefab referenced by the attacker prefab, so every pooled attacker
        // shares it.
        GameObject explosion = Kit.Effect("AttackerExplosion", 0.5f, Color.yellow);

        GameObject attacker = Kit.Prefab("Attacker", "Attacker");
        Kit.Renderer(attacker, Color.red);
        Kit.Circle(attacker, 0.5f, true);
        Ven_Attacker_Behaviour ab = attacker.AddComponent<Ven_Attacker_Behaviour>();
        ab.attacker_MoveSpeed = 1.5f;
        ab.attackerScoreValue = 10;
        ab.explosionPrefab = explosion;

        GameObject bullet = Kit.Prefab("DefenderBullet", "defenderBullet");
        Kit.Renderer(bullet, Color.cyan);
        Kit.Circle(bullet, 0.2f, true);
        // The bullet is the only one of the two pooled prefabs given Kit.Body.
        Kit.Body(bullet);
        Ven_Defender_Bullet_Behaviour bb = bullet.AddComponent<Ven_Defender_Bullet_Behaviour>();
        bb.defender_Bullet_MoveSpeed = 20f;
        bb.defenderBulletRange = 10f;

        GameObject managers = Kit.Obj("Managers", "Managers");
        Ven_Gameplay_Manager gm = managers.AddComponent<Ven_Gameplay_Manager>();
        gm.isPlayerAlive = true;
        gm.canPlayerFire = true;
        gm.gameScore_UpdateTimer_Reset = 0.05f;
        gm.scoreText_Object = scoreText;
        gm.chargeBar_Object = chargeBar;
        gm.chargeBar_CooldownSpeed_Reset = 0.25f;
        gm.defenderFireDisabledTimer_Reset = 2f;
        gm.ui_Top_Object = top.gameObject;
        gm.ui_Bottom_Object = bottom.gameObject;
        Ven_ObjectPool_Manager pool = managers.AddComponent<Ven_ObjectPool_Manager>();
        pool.defenderBullet_Pool_Count = 20;
        pool.defenderBulletPrefab = bullet;
        // Eighteen pooled attackers is twice waveSize × numberOfWaves (3 × 3 = 9), which are set
        // below.
        pool.attacker_Pool_Count = 18;
        pool.attackerPrefab = attacker;
        Ven_Attacker_Manager am = managers.AddComponent<Ven_Attacker_Manager>();
        am.numberOfLanes = 8;
        am.waveSize = 3;
        am.numberOfWaves = 3;
        am.attacker_SpawnRadius = 7f;
        am.attacker_SpawnTimer_Reset = 5f;
        managers.AddComponent<endGame_Actions>();

        GameObject planetExplosion = Kit.Prefab("PlanetExplosion");
        Kit.Renderer(planetExplosion, Color.green);
        Ven_Planet_Explosion pe = planetExplosion.AddComponent<Ven_Planet_Explosion>();
        pe.explosionExpandSpeed = 4f;
        pe.explosionColour = new Color(0.2f, 0.8f, 0.2f);

        GameObject defender = Kit.Obj("Defender", "Defender");
        Kit.Renderer(defender, Color.blue);
        Kit.Circle(defender, 0.5f);
        Kit.Body(defender);
        Ven_Defender_Behaviour db = defender.AddComponent<Ven_Defender_Behaviour>();
        db.defender_RotateSpeed = 180f;
        db.defender_MoveAcceleration = 1f;
        db.planetExplosionPrefab = planetExplosion;
    }

    static Ven_UI_Shake Shake(GameObject ui)
    {
        // The component starts with isShakeActive already set. It is returned rather than the
        // object, so callers can reach both the component and its transform.
        Ven_UI_Shake s = ui.AddComponent<Ven_UI_Shake>();
        s.isShakeActive = true;
        s.uiShake_AnimCurve = Kit.Curve(0, 0, 1, 1);
        return s;
    }
}
