/*
 * Builds the wcip scenes. Build calls Common with player control on, and the Broken and Legion
 * builders call Common with true and false. Common makes the camera, audio, a flashing background,
 * a canvas with score, wave and an entering wave notice, and the gameplay, defender and glitch
 * managers. It also makes a separate attacker manager object. Within Common the flag goes only to
 * DefenderPrefab, which stores it on the defender behaviour, so everything else is identical for
 * each call. The prefab helpers build the attacker and defender with their bullets, and Flash adds
 * the colour flash shared by the background, attacker and defender.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>wcip Peace: the player flies the defender under a stepping formation of 28 attackers; also the set-up the three wcip scenes share.</summary>
public static class wcip_GameScene_Peace_Builder
{
    public static void Build() { Common(true); }

    /// <summary>Camera, audio, UI, background, managers and the attacker formation; Legion passes false, as its defenders fly themselves.</summary>
    public static void Common(bool isPlayerControlled)
    {
        Kit.Camera(0f, 0f, 12f).gameObject.AddComponent<camera_Bounce>();
        Kit.Audio<wcip_AudioList>();
        Kit.Steam();

        GameObject background = Kit.Obj("Background", null, new Vector3(0f, 0f, 10f));
        // The background is scaled to 32 by 24, a 4:3 shape, and placed at z = 10.
        background.transform.localScale = new Vector3(32f, 24f, 1f);
        Kit.Renderer(background);
        Flash(background, new Color(0.05f, 0.05f, 0.15f, 1f), Color.red);

        GameObject canvas = Kit.Canvas();
        Text score = Kit.Text("Score", canvas.transform, "0", new Vector3(-300f, 270f, 0f));
        Text wave = Kit.Text("Wave", canvas.transform, "1", new Vector3(300f, 270f, 0f));
        // The score and wave texts get identical shake settings of 0.1 seconds.
        foreach (Text t in new[] { score, wave })
        {
            ui_SimpleShake shake = t.gameObject.AddComponent<ui_SimpleShake>();
            shake.isShakeActive = true;
            shake.shakeDuration = 0.1f;
        }
        Text notice = Kit.Text("WaveNotice", canvas.transform, "Wave 1", new Vector3(0f, 100f, 0f));
        ui_ObjectMover mover = notice.gameObject.AddComponent<ui_ObjectMover>();
        mover.moveDirection = ui_ObjectMover.MoveDirection.enter;
        // The notice is set to move -800 on x over 0.5 seconds on enter, for up to 99 loops, and
        // to reset on completion.
        mover.moveVector = new Vector2(-800f, 0f);
        mover.uiMoveTimeInSeconds = 0.5f;
        mover.uiTranslate_Curve = Kit.Curve(0f, 0f, 1f, 1f);
        mover.numberOfLoops = 99;
        mover.moveActionOnComplete = ui_ObjectMover.MoveActionOnComplete.reset;

        GameObject managers = Kit.Managers();
        wcip_Gameplay_Manager gm = managers.AddComponent<wcip_Gameplay_Manager>();
        gm.scoreTextObject = score.gameObject;
        gm.waveTextObject = wave.gameObject;
        gm.waveNotificationObject = notice.gameObject;
        gm.waveNumber_Total = 10;
        // waveComplete starts true together with wave 1 of 10 and a spawn delay reset of 3.
        gm.waveComplete = true;
        gm.waveNumber_Current = 1;
        gm.wave_SpawnDelayTimer_Reset = 3f;
        wcip_Defender_Manager dm = managers.AddComponent<wcip_Defender_Manager>();
        dm.defenderPrefab = DefenderPrefab(isPlayerControlled);
        dm.backgroundObject = background;
        // The defender manager receives the background and both HUD texts, the same objects that
        // carry the flash and shake components above.
        dm.uiObjects = new[] { score.gameObject, wave.gameObject };
        // The attacker sprite is loaded once and shared: the glitch manager keeps it as the
        // initial sprite, and the attacker prefab is drawn with it.
        Sprite attackerSprite = Kit.Sprite("attacker");
        wcip_Glitch_Manager glitch = managers.AddComponent<wcip_Glitch_Manager>();
        glitch.glitchTimer_Reset = 10f;
        glitch.initialAttackerSprite = attackerSprite;
        glitch.randomSprites = new[] { Kit.Sprite("glitch0"), Kit.Sprite("glitch1"), Kit.Sprite("glitch2") };
        glitch.altNotificationMessages = new[] { "W4VE ?", "ERR0R", "PEACE" };

        // The attacker manager lives on its own tagged object rather than on the managers object.
        wcip_Attacker_Manager am = Kit.Obj("AttackerManager", "AttackerManager").AddComponent<wcip_Attacker_Manager>();
        am.attackerPrefab = AttackerPrefab(attackerSprite);
        am.attackerSpawnEffectPrefab = Kit.Effect("spawnEffect");
        am.move_DelayTimer_Min = 0.1f;
        am.move_DelayTimer_Max = 0.6f;
        am.fire_DelayTimer_Min = 0.3f;
        am.fire_DelayTimer_Max = 1.2f;
    }

    static GameObject AttackerPrefab(Sprite sprite)
    {
        GameObject attacker = Kit.Prefab("Attacker", "Attacker");
        // The renderer returned here receives the shared attacker sprite.
        Kit.Renderer(attacker).sprite = sprite;
        Kit.Box(attacker, 1.5f, 1f, true);
        Flash(attacker, Color.white, Color.yellow);
        wcip_Attacker_Behaviour ab = attacker.AddComponent<wcip_Attacker_Behaviour>();
        ab.explosionPrefab = Kit.Effect("explosion");
        ab.shockwavePrefab = Kit.Effect("shockwave", 0.5f, new Color(0.5f, 0.5f, 1f));
        ab.scoreValue = 10;
        ab.legion_FireDelayTimer_Reset = 1f;
        // The key text child sits at z -0.1 with a TextMesh and a MeshRenderer, and is stored on
        // the behaviour as attacker_KeyBind_Text.
        GameObject key = Kit.Child(attacker, "KeyText", new Vector3(0f, 0f, -0.1f));
        key.AddComponent<TextMesh>();
        key.AddComponent<MeshRenderer>();
        ab.attacker_KeyBind_Text = key;

        // The bullet prefab is built inside AttackerPrefab and is reachable only through
        // attackerBulletPrefab.
        GameObject bullet = Kit.Prefab("AttackerBullet", "attackerBullet");
        Kit.Renderer(bullet);
        Kit.Box(bullet, 0.3f, 0.8f, true);
        Kit.Body(bullet);
        wcip_Attacker_Bullet_Behaviour bb = bullet.AddComponent<wcip_Attacker_Bullet_Behaviour>();
        bb.attacker_Bullet_Colour = Color.red;
        bb.attacker_Bullet_Speed = 10f;
        ab.attackerBulletPrefab = bullet;
        return attacker;
    }

    static GameObject DefenderPrefab(bool isPlayerControlled)
    {
        GameObject defender = Kit.Prefab("Defender", "Defender");
        Kit.Renderer(defender);
        Kit.Box(defender, 1.6f, 1f, true);
        Kit.Body(defender);
        Flash(defender, Color.green, Color.white);
        wcip_Defender_Behaviour db = defender.AddComponent<wcip_Defender_Behaviour>();
        db.isDefenderActive = true;
        // The defender has 3 lives, move speed 5, starting direction 1 and fire delay reset 0.4. A
        // hit scores 5 and destroying it scores 50.
        db.defender_Lives = 3;
        db.isPlayerControlled = isPlayerControlled;
        db.defender_MoveSpeed = 5f;
        db.defender_MoveDirection = 1f;
        db.fireDelayTimer_Reset = 0.4f;
        db.explosionPrefab = Kit.Effect("explosion");
        db.shockwavePrefab = Kit.Effect("shockwave");
        db.scoreValue_Hit = 5;
        db.scoreValue_Destroyed = 50;

        GameObject bullet = Kit.Prefab("DefenderBullet", "defenderBullet");
        Kit.Renderer(bullet);
        Kit.Box(bullet, 0.4f, 0.8f, true);
        Kit.Body(bullet);
        wcip_Defender_Bullet_Behaviour bb = bullet.AddComponent<wcip_Defender_Bullet_Behaviour>();
        bb.defender_Bullet_Colour = Color.green;
        bb.bullet_MoveSpeed = 20f;
        db.defender_BulletPrefab = bullet;

        // The life prefab is a green sprite with its own behaviour, held by the defender behaviour
        // as lifePrefab.
        GameObject life = Kit.Prefab("Life");
        Kit.Renderer(life, Color.green);
        life.AddComponent<wcip_Life_Behaviour>();
        db.lifePrefab = life;
        return defender;
    }

    /// <summary>
    /// Every use gets flashDuration 0.3, and only the colours differ: dark blue and red for the
    /// background, white and yellow for the attacker, green and white for the defender.
    /// </summary>
    static simpleColourFlash Flash(GameObject g, Color idle, Color flash)
    {
        simpleColourFlash f = g.AddComponent<simpleColourFlash>();
        f.idleColour = idle;
        f.flashColour = flash;
        f.flashDuration = 0.3f;
        return f;
    }
}
