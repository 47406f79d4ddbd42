/*
 * Builds the SE game scene in code around a world centre at (0, 7). It sets up a camera with shake
 * and death spin, sky and world sprites, a canvas with score, wave, health and two weapon bars,
 * the player, and a Managers object carrying the gameplay, attack, enemy, wave, pool and world
 * managers. Each helper method returns one prefab or scene object, and Build passes it to the
 * manager field that needs it. Objects are shared where the code reuses them: the health image
 * goes to both the player and the gameplay manager, and one ship prefab is copied into both
 * formations.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// SE_GameScene: the player runs round a small world centred at (0, 7), shoots bullets and
/// rockets at waves of ships and dodges obstacles rolling round the ground.
/// </summary>
public static class SE_GameScene_Builder
{
    /// <summary>
    /// In this builder only SE_World_Manager reads this constant; the sky and world positions
    /// repeat the same x and y as literals.
    /// </summary>
    static readonly Vector3 worldCentre = new Vector3(0, 7, 0);

    public static void Build()
    {
        // Orthographic size 8 makes the view 16 units tall, centred on (0, 0) rather than on the
        // world centre.
        Camera cam = Kit.Camera(0, 0, 8);
        cam.gameObject.AddComponent<camera_ScreenShake>();
        Kit.DeathSpin(cam);
        Kit.Audio<SE_AudioList>();
        Kit.Steam();

        GameObject sky = Kit.Obj("Sky", "background", new Vector3(0, 7, 2));
        sky.transform.localScale = new Vector3(27, 27, 1);
        Kit.Renderer(sky, new Color(0.4f, 0.6f, 0.9f));
        sky.AddComponent<SE_SkyColour>().flashDuration = 0.5f;
        GameObject world = Kit.Obj("World", null, new Vector3(0, 7, 1));
        world.transform.localScale = new Vector3(16, 16, 1);
        Kit.Renderer(world, new Color(0.3f, 0.6f, 0.3f));

        GameObject canvas = Kit.Canvas();
        Text score = Kit.Text("ScoreText", canvas.transform, "0", new Vector3(-300, 260, 0));
        score.gameObject.AddComponent<uiSimplePulse>().pulseActionSpeed = 2f;
        Text wave = Kit.Text("WaveText", canvas.transform, "", new Vector3(300, 260, 0));
        Image health = Kit.Image("HealthBar", canvas.transform, new Vector3(0, 260, 0));
        SE_HealthUI_Flash healthFlash = health.gameObject.AddComponent<SE_HealthUI_Flash>();
        healthFlash.colour1 = Color.green;
        healthFlash.colour2 = Color.red;
        Image bulletBar = WeaponBar("BulletBar", canvas.transform, new Vector3(-300, -260, 0));
        Image rocketBar = WeaponBar("RocketBar", canvas.transform, new Vector3(300, -260, 0));

        // At (0, -2) the player is 9 units below the world centre, which matches startRadius.
        GameObject player = Kit.Obj("Player", "Player", new Vector3(0, -2, 0));
        Kit.Renderer(player);
        Kit.Box(player);
        Kit.Body(player);
        SE_Player_Behaviour movement = player.AddComponent<SE_Player_Behaviour>();
        // The health bar is one Image shared by the player's healthBarUIObject and the gameplay
        // manager's healthObject.
        movement.healthBarUIObject = health.gameObject;
        movement.playerMove_Speed_Multiplier = 60f;
        movement.startRadius = 9f;
        movement.targetRadiusMin = 0f;
        movement.targetRadiusMax = 3f;
        movement.playerAction_Curve_Jump = Kit.Curve(0, 0, 0.5f, 1, 1, 0);
        movement.playerJump_Speed_Current = 10f;
        movement.playerJump_Duration = 1f;

        GameObject managers = Kit.Managers();
        SE_Gameplay_Manager gameplay = managers.AddComponent<SE_Gameplay_Manager>();
        gameplay.isPlayerAlive = true;
        gameplay.skyColourFlashOnPlayerHit = Color.red;
        gameplay.gameScoreObject = score.gameObject;
        gameplay.playerHealth_Reset = 100;
        gameplay.healthObject = health.gameObject;
        gameplay.waveTimer_Reset = 20f;
        gameplay.waveTextObject = wave.gameObject;

        SE_Player_Attack_Manager attack = managers.AddComponent<SE_Player_Attack_Manager>();
        attack.LMB_Bar = bulletBar.gameObject;
        attack.is_LMBWeapon_Active = true;
        attack.LMB_Bullet_Reload_Timer_Reset = 0.1f;
        attack.LMB_Pause_Firing_Timer_Reset = 2f;
        // Bullets and rockets share a maximum of 100. A rocket costs 50 against a bullet's 10,
        // five times as much, and both weapons have a 5 s cooldown and a 2 s firing pause.
        attack.LMB_Weapon_Overheat_Cost = 10f;
        attack.LMB_Weapon_Overheat_Max = 100f;
        attack.LMB_Weapon_Cooldown_Time = 5f;
        attack.RMB_Bar = rocketBar.gameObject;
        attack.is_RMBWeapon_Active = true;
        attack.RMB_Pause_Firing_Timer_Reset = 2f;
        attack.RMB_Weapon_Overheat_Cost = 50f;
        attack.RMB_Weapon_Overheat_Max = 100f;
        attack.RMB_Weapon_Cooldown_Time = 5f;

        SE_Enemy_Manager enemies = managers.AddComponent<SE_Enemy_Manager>();
        enemies.enemyTriggerTimer_Reset = 3f;
        enemies.obstacleTriggerTimer_Reset = 6f;

        SE_Enemy_Wave_Air_Attack air = managers.AddComponent<SE_Enemy_Wave_Air_Attack>();
        // The left and right points at x = -11 and 11 face -90 and 90 degrees about z. The bottom
        // point at (0, -6) keeps rotation 0.
        air.enemyAir_SpawnPoint = new[] { SpawnPoint(-11, 0, -90), SpawnPoint(11, 0, 90), SpawnPoint(0, -6, 0) };
        GameObject ship = ShipPrefab();
        // PatternOne holds one ship at offset 0. PatternThree holds three ships at -1, 0 and 1,
        // all copies of the same ship prefab.
        air.enemy_Spawn_Pattern_Prefab = new[] { Pattern("PatternOne", ship, 0), Pattern("PatternThree", ship, 0, -1, 1) };

        SE_Enemy_Wave_Ground_Attack ground = managers.AddComponent<SE_Enemy_Wave_Ground_Attack>();
        // At (9, 7) the ground spawn point is 9 units right of the world centre, the same radius
        // as the player's start.
        ground.enemyGround_SpawnPoint = Kit.Obj("GroundSpawnPoint", null, new Vector3(9, 7, 0));
        ground.enemy_Ground_Prefabs = new[] { ObstaclePrefab() };

        SE_ObjectPool_Manager pools = managers.AddComponent<SE_ObjectPool_Manager>();
        pools.enemyBullet_Pool_Count = 10;
        pools.enemyBulletPrefab = EnemyBulletPrefab();
        pools.playerBullet_Pool_Count = 20;
        pools.playerBulletPrefab = PlayerBulletPrefab();
        pools.playerRocket_Pool_Count = 3;
        pools.playerRocketPrefab = RocketPrefab();
        pools.explosion_Pool_Count = 3;
        pools.explosionPrefab = RocketExplosionPrefab();

        SE_World_Manager worldManager = managers.AddComponent<SE_World_Manager>();
        worldManager.originPosition = worldCentre;
        worldManager.numberOfClouds = 6;
        GameObject cloud = Kit.Prefab("Cloud");
        Kit.Renderer(cloud);
        cloud.AddComponent<SE_Simple_RotateAround>().rotateAroundSpeed = 5f;
        worldManager.cloudPrefab = cloud;
        worldManager.cloudSprites = new[] { Kit.Sprite("cloud0"), Kit.Sprite("cloud1") };
        worldManager.cloudAltitude = 12f;
    }

    // A weapon bar: a filled Image tagged ammoUI that shakes and tints with the gun's heat.
    static Image WeaponBar(string name, Transform canvas, Vector3 position)
    {
        // A fill of 0 starts the bar empty. The ammoUI tag is set after creation because Kit.Image
        // takes no tag.
        Image bar = Kit.Image(name, canvas, position, 0);
        bar.gameObject.tag = "ammoUI";
        SE_Weapon_Cooldown_UI tint = bar.gameObject.AddComponent<SE_Weapon_Cooldown_UI>();
        tint.colour_Idle = Color.white;
        tint.colour_Overheated = Color.red;
        Ven_UI_Shake shake = bar.gameObject.AddComponent<Ven_UI_Shake>();
        shake.isShakeActive = true;
        shake.uiShake_AnimCurve = AnimationCurve.Linear(0, 0, 1, 1);
        return bar;
    }

    // A spawn point at the edge of the sky, facing across the field.
    static GameObject SpawnPoint(float x, float y, float facing)
    {
        GameObject point = Kit.Obj("AirSpawnPoint", null, new Vector3(x, y, 0));
        // Quaternion.Euler(0, 0, facing) turns the point about the z axis only, which is the plane
        // of the 2D view.
        point.transform.rotation = Quaternion.Euler(0, 0, facing);
        return point;
    }

    // A formation: ships side by side (x offsets) under one parent that the wave destroys once they leave it.
    static GameObject Pattern(string name, GameObject ship, params float[] offsets)
    {
        GameObject pattern = Kit.Prefab(name);
        foreach (float x in offsets)
        {
            // Object here is UnityEngine.Object. Instantiate copies the ship prefab with all its
            // components, and the copy is renamed from Unity's default "Ship(Clone)".
            GameObject copy = Object.Instantiate(ship);
            copy.name = "Ship";
            // SetParent with worldPositionStays false keeps the copy's local values, so the next
            // line's x offset is measured from the pattern's origin.
            copy.transform.SetParent(pattern.transform, false);
            copy.transform.localPosition = new Vector3(x, 0, 0);
        }
        return pattern;
    }

    static GameObject ShipPrefab()
    {
        GameObject ship = Kit.Prefab("Ship", "Enemy");
        Kit.Renderer(ship);
        Kit.Box(ship, 0.8f, 0.8f, true);
        SE_Enemy_Air_Behaviour behaviour = ship.AddComponent<SE_Enemy_Air_Behaviour>();
        behaviour.shipSprites = new[] { Kit.Sprite("ship0"), Kit.Sprite("ship1") };
        behaviour.isEnemyActive = true;
        behaviour.enemyMoveSpeed = 3f;
        behaviour.damageOnDirectCollision = 10;
        // Each death effect is a Kit.Effect prefab that fades from white to clear and destroys
        // itself. The explosion and shockwave take 0.5 s and the debris takes 1 s.
        GameObject explosion = Kit.Effect("ShipExplosion", 0.5f);
        explosion.AddComponent<SE_Explosion_Behaviour>();
        behaviour.explosionPrefab = explosion;
        GameObject damageArea = Kit.Prefab("ShipDamageArea");
        // The damage area is a trigger circle of radius 1, wider than the ship's 0.8 box. It is
        // set to 5 damage, against 10 for a direct collision.
        Kit.Circle(damageArea, 1f, true);
        damageArea.AddComponent<SE_Enemy_DeathExplosion_Collision_Behaviour>().damageIfPlayerTouchesExplosion = 5;
        behaviour.explosionCollisionPrefab = damageArea;
        behaviour.shockwavePrefab = Kit.Effect("Shockwave", 0.5f);
        behaviour.debrisPrefab = Kit.Effect("Debris", 1f);
        return ship;
    }

    static GameObject ObstaclePrefab()
    {
        GameObject obstacle = Kit.Prefab("Obstacle");
        Kit.Renderer(obstacle);
        Kit.Box(obstacle, 0.8f, 0.8f, true);
        SE_Enemy_Ground_Behaviour behaviour = obstacle.AddComponent<SE_Enemy_Ground_Behaviour>();
        behaviour.isEnemyActive = true;
        // The obstacle has no tag and no Rigidbody2D of its own, unlike the bullet and explosion
        // prefabs below.
        behaviour.enemyMove_Speed_Current = 30f;
        behaviour.obstacleExplosionPrefab = Kit.Effect("ObstacleExplosion", 0.5f);
        behaviour.playerHealthImpactDamage = 20;
        return obstacle;
    }

    static GameObject EnemyBulletPrefab()
    {
        GameObject bullet = Kit.Prefab("EnemyBullet", "attackerBullet");
        Kit.Renderer(bullet, Color.red);
        Kit.Circle(bullet, 0.2f, true);
        // Kit.Body's defaults give a kinematic Rigidbody2D with gravity scale 0.
        Kit.Body(bullet);
        SE_Enemy_Bullet_Behaviour behaviour = bullet.AddComponent<SE_Enemy_Bullet_Behaviour>();
        behaviour.hitPrefab = Kit.Effect("BulletHit", 0.3f);
        behaviour.enemyBullet_DamageValue = 10;
        behaviour.enemyBulletSpeed = 6f;
        return bullet;
    }

    static GameObject PlayerBulletPrefab()
    {
        GameObject bullet = Kit.Prefab("PlayerBullet", "defenderBullet");
        Kit.Renderer(bullet, Color.yellow);
        // This uses the same 0.2 trigger circle as the enemy bullet. The prefabs differ in their
        // tags, attackerBullet and defenderBullet.
        Kit.Circle(bullet, 0.2f, true);
        Kit.Body(bullet);
        SE_Player_Bullet_Behaviour behaviour = bullet.AddComponent<SE_Player_Bullet_Behaviour>();
        behaviour.playerBulletSpeed = 15f;
        return bullet;
    }

    static GameObject RocketPrefab()
    {
        GameObject rocket = Kit.Prefab("Rocket", "missile");
        // The rocket gets only a renderer and its behaviour; no collider or body is added here.
        Kit.Renderer(rocket);
        rocket.AddComponent<SE_Player_Rocket_Behaviour>().rocketMoveSpeed = 12f;
        return rocket;
    }

    static GameObject RocketExplosionPrefab()
    {
        GameObject explosion = Kit.Prefab("RocketExplosion", "explosion");
        Kit.Renderer(explosion, new Color(1, 0.6f, 0.2f));
        Kit.Circle(explosion, 0.5f, true);
        Kit.Body(explosion);
        SE_Player_Rocket_Explosion_Behaviour behaviour = explosion.AddComponent<SE_Player_Rocket_Explosion_Behaviour>();
        behaviour.explosionScale_Reset = 0.1f;
        // The explosion's scale settings run from 0.1 up to a maximum of 3 at speed 4, on a
        // trigger circle of radius 0.5.
        behaviour.explosionScale_Max = 3f;
        behaviour.explosionScaleSpeed = 4f;
        behaviour.explosionRotateSpeed = 2f;
        return explosion;
    }
}
