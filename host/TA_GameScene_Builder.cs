/*
 * Builds the TA game scene in code: a camera with jitter and a cycling background, a score text, a
 * decorative two-point pattern, and one managers object carrying the gameplay, pool, enemy and
 * bonus managers. The private helpers build the player, enemy, bonus and effect prefabs, and Build
 * wires each one into the manager field that uses it. Every value set here is a tuning number read
 * by those components, so play can be retuned here without touching their code.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// TA_GameScene: a chain of orbs dragged with the mouse, bonuses and enemies crossing the field on lanes.
/// </summary>
public static class TA_GameScene_Builder
{
    public static void Build()
    {
        Camera cam = Kit.Camera(0, 0, 6);
        cam.gameObject.AddComponent<camera_Jitter>().jitterScale_Position = 0.2f;
        TA_Background_Behaviour background = cam.gameObject.AddComponent<TA_Background_Behaviour>();
        // Dim blue, plum and green, with no channel above 0.3, so the cycling background stays
        // dark.
        background.coloursArray = new[] { new Color(0.1f, 0.1f, 0.3f), new Color(0.3f, 0.1f, 0.2f), new Color(0.1f, 0.3f, 0.2f) };
        background.timeToCycleToNextColour = 4f;
        Kit.Audio<TA_AudioList>();
        Kit.Steam();

        GameObject canvas = Kit.Canvas();
        Text score = Kit.Text("ScoreText", canvas.transform, "0", new Vector3(0, 250, 0));

        // The background pattern: two dots joined by a line.
        GameObject patternEnd = Kit.Obj("PatternDot", null, new Vector3(-5, 4, 1));
        Kit.Renderer(patternEnd, new Color(1, 1, 1, 0.2f));
        GameObject pattern = Kit.Obj("Pattern", null, new Vector3(5, -4, 1));
        Kit.Renderer(pattern, new Color(1, 1, 1, 0.2f));
        pattern.AddComponent<LineRenderer>();
        // The pattern object draws the line, since it carries the LineRenderer, and takes the far
        // dot as its target; both dots use the same white at 0.2 alpha.
        pattern.AddComponent<TA_Pattern_Behaviour>().lineRen_TargetObject = patternEnd;

        GameObject managers = Kit.Managers();
        TA_Gameplay_Manager gameplay = managers.AddComponent<TA_Gameplay_Manager>();
        gameplay.isPlayerAlive = true;
        gameplay.playerPrefab = PlayerPrefab();
        gameplay.playerDeathExplosionPrefab = Effect("DeathExplosion", 3f, 1f);
        // A colour for each orb's ID, for up to 64 orbs (189 catches): the eight colours over again, each round a little darker.
        Color[] colours = { Color.white, Color.yellow, Color.cyan, Color.magenta, Color.green, Color.red, Color.blue, Color.grey };
        gameplay.playerObjectColours = new Color[64];
        // i / 8 is integer division, so each block of eight orbs shares one darkening step. For
        // example, i = 19 gives colours[3] (magenta) lerped 0.2 of the way to black, and i = 63
        // gives grey lerped 0.7. Any index above 63 falls outside this array.
        for (int i = 0; i < 64; i++) gameplay.playerObjectColours[i] = Color.Lerp(colours[i % 8], Color.black, i / 8 * 0.1f);
        gameplay.gameScoreUI_Object = score.gameObject;
        gameplay.gameScoreTimer_Reset = 0.05f;
        gameplay.levelUpCounter_Target = 3;
        gameplay.gameOverTimer = 2f;

        // Ten of each kind are pooled; the enemy and bonus prefabs built below go only to the pool
        // manager, not to the lane managers.
        TA_ObjectPool_Manager pools = managers.AddComponent<TA_ObjectPool_Manager>();
        pools.enemy_Pool_Count = 10;
        pools.enemyPrefab = EnemyPrefab();
        pools.bonus_Pool_Count = 10;
        pools.bonusPrefab = BonusPrefab();

        // The two lane managers share eight lanes and an 11-unit spawn radius and differ only in
        // their timer resets: 2 for enemies against 1.5 for bonuses.
        TA_Enemy_Manager enemies = managers.AddComponent<TA_Enemy_Manager>();
        enemies.numberOfLanes = 8;
        enemies.enemy_SpawnRadius = 11f;
        enemies.enemySpawnTimer_Reset = 2f;
        TA_Bonus_Manager bonuses = managers.AddComponent<TA_Bonus_Manager>();
        bonuses.numberOfLanes = 8;
        bonuses.bonus_SpawnRadius = 11f;
        bonuses.bonusSpawnTimer_Reset = 1.5f;
    }

    static GameObject PlayerPrefab()
    {
        GameObject player = Kit.Prefab("Orb", "Player");
        Kit.Renderer(player);
        Kit.Circle(player, 0.5f);
        Kit.Body(player);
        TA_Player_Behaviour behaviour = player.AddComponent<TA_Player_Behaviour>();
        behaviour.positionVariance = 0.05f;
        // Linear from 0.5 at time 0 to 1.5 at time 1, so the value at time 0.4 is 0.9.
        behaviour.playerScale_Curve = AnimationCurve.Linear(0, 0.5f, 1, 1.5f);
        behaviour.playerScale_Increments_Max = 5;
        behaviour.playerScaleEffectPrefab = Effect("GrowthEffect", 2f, 0.5f);
        return player;
    }

    static GameObject EnemyPrefab()
    {
        GameObject enemy = Kit.Prefab("Enemy", "Enemy");
        Kit.Renderer(enemy, Color.red);
        Kit.Circle(enemy, 0.4f, true);
        TA_Enemy_Behaviour behaviour = enemy.AddComponent<TA_Enemy_Behaviour>();
        behaviour.enemy_MoveSpeed_Reset = 3f;
        behaviour.enemyScale_Curve = Kit.Curve(0, 0.8f, 0.5f, 1.2f, 1, 0.8f);
        return enemy;
    }

    static GameObject BonusPrefab()
    {
        GameObject bonus = Kit.Prefab("Bonus", "xp");
        Kit.Renderer(bonus, Color.yellow);
        Kit.Circle(bonus, 0.4f, true);
        TA_Bonus_Behaviour behaviour = bonus.AddComponent<TA_Bonus_Behaviour>();
        behaviour.bonus_MoveSpeed_Reset = 2f;
        behaviour.bonus_RotateSpeed = 5f;
        behaviour.bonusValue = 10;
        behaviour.bonusCollectionEffectPrefab = Effect("CollectEffect", 2f, 0.5f);
        return bonus;
    }

    // An effect that grows, fades and removes itself.
    static GameObject Effect(string name, float scaleSpeed, float fadeTime)
    {
        // Three prefabs are built from this: the death explosion (scale speed 3, fade 1), the
        // growth effect and the collect effect (both 2 and 0.5). Each call builds its own prefab,
        // so changing one caller's numbers leaves the others alone.
        GameObject effect = Kit.Prefab(name);
        Kit.Renderer(effect);
        TA_Player_UpgradeEffect_Behaviour behaviour = effect.AddComponent<TA_Player_UpgradeEffect_Behaviour>();
        behaviour.scaleSpeedMultiplier = scaleSpeed;
        behaviour.fadeTimeInSeconds = fadeTime;
        return effect;
    }
}
