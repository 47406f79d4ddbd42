/*
 * Builds Arc_GameScene in code. Build creates the camera, the player, the pooled prefabs, the
 * spell managers, the HUD, the map, the zones, the plots and the manager objects, and each private
 * helper returns one configured object or prefab for Build to wire in. Objects are linked by
 * direct field assignment, so a prefab made once, such as the flameball or the unlock effect, is
 * shared by every holder it is given to. Level numbers tie the parts together: the unlock levels
 * of plots, spell icons and zone spawners line up with the six-entry level tables set on the
 * gameplay manager.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Arc_GameScene: a wizard walks a map, casts fireballs and totems at the enemies of two zones,
/// levels up on XP, raises buildings on plots and breaks the citadel behind the fog in the east.
/// </summary>
public static class Arc_GameScene_Builder
{
    public static void Build()
    {
        Camera cam = Kit.Camera(0, 0, 8);
        cam.gameObject.AddComponent<Arc_CameraTracking_2D>().cameraHeight = -10f;
        cam.gameObject.AddComponent<camera_ScreenShake>();
        // Arc's scripts play no sound and src has no Arc_AudioList, so the AudioManager has no clip list.
        Kit.Audio();
        Kit.Steam();

        GameObject player = Kit.Obj("Player", "Player");
        Kit.Renderer(player);
        Kit.Circle(player, 0.4f);
        Kit.Body(player);
        player.AddComponent<Arc_PlayerMovement_8Way>().playerObjectSpeedStandard = 5f;

        // The pool manager gets its prefabs before any zone is built, because Zone reads the bat,
        // sentinel, swarm and liche prefabs back from this object; moving these assignments after
        // the Zone calls would hand the zones null entries.
        Arc_Object_Pool_Manager pools = Kit.Obj("ObjectPools").AddComponent<Arc_Object_Pool_Manager>();
        pools.playerFireball_Pool_Count = 10;
        pools.fireballPrefab = FireballPrefab();
        pools.flamer_Fireball_Pool_Count = 6;
        pools.flame_Prefab = FlameballPrefab();
        pools.impactEffect_Pool_Count = 6;
        pools.impactEffect_Prefab = ImpactPrefab();
        pools.xpBonus_Pool_Count = 20;
        pools.xpBonus_Prefab = XPOrbPrefab();
        pools.shieldEffect_Count = 1;
        pools.shield_Prefab = ShieldPrefab();
        pools.totem_Pool_Count = 3;
        pools.totem_Prefab = TotemPrefab();
        pools.bat_Pool_Count = 6;
        pools.bat_Prefab = BatPrefab();
        pools.sentinel_Pool_Count = 2;
        // The sentinel receives the flameball prefab already stored in the pool, so the sentinel
        // behaviour and the pool refer to the same prefab object.
        pools.sentinel_Prefab = SentinelPrefab(pools.flame_Prefab);
        pools.swarm_Pool_Count = 2;
        pools.swarm_Prefab = SwarmPrefab();
        pools.liche_Pool_Count = 2;
        // The liche has no helper of its own; it is a plain enemy prefab with 60 health that drops
        // 4 XP objects, and its behaviour is added to the pool's prefab afterwards.
        pools.liche_Prefab = EnemyPrefab("Liche", Arc_Enemy_Attributes.EnemyType.liche, 60f, 4);
        pools.liche_Prefab.AddComponent<Arc_Liche_Behaviour>();

        Arc_S1_Fireball_Manager fireball = Kit.Obj("Spell1_Fireball").AddComponent<Arc_S1_Fireball_Manager>();
        fireball.gameObject.AddComponent<Arc_Spell_Activation>();
        fireball.spell_ID = 1;
        fireball.fireball_Cooldown_Timer_Reset = 0.3f;
        fireball.fireball_Mana_Cost = -2;
        fireball.fireball_Attack_Strength = 10;
        fireball.fireball_Attack_Speed = 10f;
        fireball.fireball_Life = 1.5f;
        fireball.salvo_SpreadAmount = 1;
        fireball.isExplosive = true;
        Arc_S2_Totem_Manager totem = Kit.Obj("Spell2_Totem").AddComponent<Arc_S2_Totem_Manager>();
        totem.gameObject.AddComponent<Arc_Spell_Activation>();
        totem.spell_ID = 2;
        totem.totem_Cooldown_Timer_Reset = 1f;
        totem.totem_Mana_Cost = -5;
        totem.totem_Attack_Strength = 25;
        totem.totem_Life = 2f;

        // The HUD: bars, the level-up notice, the build panel, a help panel and the spell icons.
        GameObject hud = Kit.UI("HUD");
        // The health, mana and XP bars run across the top at x -300, -100 and 100, each with its
        // text 20 units below; the XP target text and the level text sit beside them.
        Image healthFill = Kit.Image("HealthFill", hud.transform, new Vector3(-300, 270, 0));
        Text healthText = Kit.Text("HealthText", hud.transform, "", new Vector3(-300, 250, 0));
        Image manaFill = Kit.Image("ManaFill", hud.transform, new Vector3(-100, 270, 0));
        Text manaText = Kit.Text("ManaText", hud.transform, "", new Vector3(-100, 250, 0));
        Image xpFill = Kit.Image("XPFill", hud.transform, new Vector3(100, 270, 0));
        Text xpText = Kit.Text("XPText", hud.transform, "", new Vector3(100, 250, 0));
        Text xpTarget = Kit.Text("XPTargetText", hud.transform, "", new Vector3(150, 250, 0));
        Text levelText = Kit.Text("LevelText", hud.transform, "", new Vector3(300, 270, 0));

        // The notice starts at y 400 with a slide offset of -200, and the action panel starts at y
        // -400 with +150, so each begins away from its slid-in position.
        Arc_UI_Panel_Position_Control notice = Panel("LevelUpNotice", hud, new Vector3(0, 400, 0), new Vector3(0, -200, 0));
        notice.resetTimer_Reset = 3f;
        notice.panel_Image = Kit.Image("NoticeImage", notice.transform).gameObject;
        notice.panel_Text = Kit.Text("NoticeText", notice.transform).gameObject;

        Arc_UI_Panel_Position_Control action = Panel("ActionPanel", hud, new Vector3(0, -400, 0), new Vector3(0, 150, 0));
        Arc_UI_Panel_Press_Action press = action.gameObject.AddComponent<Arc_UI_Panel_Press_Action>();
        press.actionButton_TextObject = Kit.Text("ActionText", action.transform).gameObject;
        press.actionButton_SpriteObject = Kit.Image("ActionImage", action.transform).gameObject;
        // The build button is bound to the press-action component on the same panel, whose text
        // and image children are the ones assigned just above.
        Kit.Button("BuildButton", press.Spawn_Building, action.transform);

        // The help panel starts at x 300 and slides 300 units along +x each time the button at
        // (370, 270) toggles it.
        Arc_UI_Panel_Position_Toggle help = Kit.Image("HelpPanel", hud.transform, new Vector3(300, 0, 0)).gameObject.AddComponent<Arc_UI_Panel_Position_Toggle>();
        help.slideDirectionVector = new Vector3(1, 0, 0);
        help.moveDistance = 300f;
        help.slideSpeed = 900f;
        Kit.Button("HelpButton", help.SlideInOutToggle, hud.transform, new Vector3(370, 270, 0));

        Arc_Spell_Selector selector = Kit.Obj("SpellManager", "SpellManager").AddComponent<Arc_Spell_Selector>();
        // Only the first two entries have spell managers; spells 3 to 5 get bare objects carrying
        // only an activation component. Index i pairs with icon id i + 1.
        GameObject[] spellObjects = { fireball.gameObject, totem.gameObject, SpellObject("Spell3"), SpellObject("Spell4"), SpellObject("Spell5") };
        selector.spell_Icon_Array = new GameObject[5];
        // For i = 0 the icon gets id 1, level unlock 1 and x position -160 + 80 = -80; for i = 4
        // it gets id 5 at x 240.
        for (int i = 0; i < 5; i++) selector.spell_Icon_Array[i] = Icon(i + 1, hud, spellObjects[i], selector);

        // The map: XP pickups by the start, the near zone in the north, the fogged zone and the citadel in the east.
        GameObject pickupEffect = Effect("XPCollectEffect", Color.cyan);
        for (int i = 0; i < 3; i++)
        {
            // The pickups land at x 1.5, 2.0 and 2.5 on the y = 0 line beside the player's start.
            GameObject pickup = Kit.Obj("XPPickup", null, new Vector3(1.5f + 0.5f * i, 0, 0));
            Kit.Renderer(pickup, Color.cyan);
            Kit.Circle(pickup, 0.2f, true);
            pickup.AddComponent<Arc_XP_Collision>().xpCollectionPrefab = pickupEffect;
        }
        GameObject archangel = Kit.Obj("Archangel", null, new Vector3(-2, -6, 0));
        Kit.Renderer(archangel);
        archangel.AddComponent<Arc_Archangel_Behaviour>();

        GameObject citadel = Kit.Obj("Citadel", null, new Vector3(24, 0, 0));
        Arc_Citadel_Manager citadelManager = citadel.AddComponent<Arc_Citadel_Manager>();
        // The walls hang under a child object, and that child, not the citadel root, is the object
        // the east zone is given.
        citadelManager.citadelParentObject = Kit.Child(citadel, "CitadelWalls");
        citadelManager.citadel_ObjectArray = new GameObject[4];
        // The four walls get local x -1.5, -0.5, 0.5 and 1.5 at y 2, side by side one unit apart.
        for (int i = 0; i < 4; i++) citadelManager.citadel_ObjectArray[i] = Wall(citadelManager.citadelParentObject, new Vector3(-1.5f + i, 2, 0));

        // Only the near zone is marked active here; the east zone is left inactive and is
        // referenced by the fog bank below.
        Arc_Enemy_Zone_Area nearZone = Zone("NearZone", new Vector3(0, 6, 0), pools);
        nearZone.is_EnemyZone_Active = true;
        Arc_Enemy_Zone_Area eastZone = Zone("EastZone", new Vector3(22, 0, 0), pools);
        eastZone.citadelObject = citadelManager.citadelParentObject;
        // The fog shares the east zone's x and y, at z -1, and is scaled 12 against the zone's 8,
        // so it spans more than the zone.
        GameObject fog = Kit.Obj("FogBank", null, new Vector3(22, 0, -1));
        fog.transform.localScale = new Vector3(12, 12, 1);
        Kit.Renderer(fog, Color.grey);
        Arc_Fog_Bank_Behaviour fogBank = fog.AddComponent<Arc_Fog_Bank_Behaviour>();
        fogBank.isFogActiveAtStart = true;
        fogBank.fogBank_DeleteEffect_Prefab = Effect("FogClearEffect", Color.grey);
        fogBank.enemyZoneArea_Object = eastZone.gameObject;
        // The fog bank's collision object is the fog object itself, which receives its box
        // collider after the behaviour is configured.
        fogBank.fogCollisionObject = fog;
        Kit.Box(fog);

        GameObject unlockEffect = UnlockEffectPrefab();
        // The temple's unlock level 1 equals the player's starting level set below, so it is
        // marked unlocked and its lock icon is hidden up front; the other plots start locked.
        Arc_Building_Site_Behaviour temple = Plot("TemplePlot", new Vector3(0, -4, 0), 1, Arc_Building_Site_Behaviour.BuildingDefiniton.Temple, action, unlockEffect);
        temple.isBuildingUnlocked = true;
        temple.lockedIconObject.SetActive(false);
        Arc_Temple_Behaviour templeBuilding = temple.buildingToSpawn.AddComponent<Arc_Temple_Behaviour>();
        templeBuilding.manaAwardTimer_Reset = 0.25f;
        // The temple building carries its own 2 by 2 trigger box, and its collision component
        // points back at that same building object.
        Kit.Box(temple.buildingToSpawn, 2, 2, true);
        temple.buildingToSpawn.AddComponent<Arc_Temple_Collision>().templeObject = temple.buildingToSpawn;

        Arc_Building_Site_Behaviour tower = Plot("TowerPlot", new Vector3(5, 0, 0), 2, Arc_Building_Site_Behaviour.BuildingDefiniton.LookoutTower, action, unlockEffect);
        // The lookout tower is handed the fog object, the same one the fog bank component sits on.
        tower.buildingToSpawn.AddComponent<Arc_LookoutTower_Behaviour>().fogBankObject_ToRemove = fog;

        Arc_Building_Site_Behaviour campfire = Plot("CampfirePlot", new Vector3(-5, 0, 0), 2, Arc_Building_Site_Behaviour.BuildingDefiniton.Campfire, action, unlockEffect);
        Arc_Campfire_Behaviour fire = campfire.buildingToSpawn.AddComponent<Arc_Campfire_Behaviour>();
        fire.chargingTimer_Reset = 10f;
        fire.healthCollectEffectPrefab = Effect("HealthCollectEffect", Color.red);
        fire.chargingEffectObject = Kit.Child(campfire.buildingToSpawn, "Smoke", new Vector3(0, 0.5f, 0));
        Kit.Renderer(fire.chargingEffectObject, Color.grey);
        // The smoke starts hidden; its charging timer is set to 10.
        fire.chargingEffectObject.SetActive(false);
        fire.healthIconObject = FloatingIcon(campfire.buildingToSpawn, "HealthIcon");
        Kit.Box(campfire.buildingToSpawn, 2, 2, true);
        campfire.buildingToSpawn.AddComponent<Arc_Campfire_Collision>().campfireObject = campfire.buildingToSpawn;
        Arc_Campfire_FlameFlicker flicker = campfire.buildingToSpawn.AddComponent<Arc_Campfire_FlameFlicker>();
        flicker.flame_SpriteObject = Kit.Child(campfire.buildingToSpawn, "Flame");
        Kit.Renderer(flicker.flame_SpriteObject, new Color(1, 0.5f, 0));
        flicker.flame_Colour1 = new Color(1, 0.3f, 0);
        flicker.flame_Colour2 = Color.yellow;
        flicker.flickerTimer_Reset = 0.1f;

        Arc_Building_Site_Behaviour cauldron = Plot("CauldronPlot", new Vector3(-4, -4, 0), 3, Arc_Building_Site_Behaviour.BuildingDefiniton.Cauldron, action, unlockEffect);
        Arc_Cauldron_Behaviour pot = cauldron.buildingToSpawn.AddComponent<Arc_Cauldron_Behaviour>();
        pot.chargingTimer_Reset = 10f;
        pot.chargingEffectObject = Kit.Child(cauldron.buildingToSpawn, "Steam", new Vector3(0, 0.5f, 0));
        Kit.Renderer(pot.chargingEffectObject, Color.grey);
        pot.chargingEffectObject.SetActive(false);
        pot.shieldIconObject = FloatingIcon(cauldron.buildingToSpawn, "ShieldIcon");
        Kit.Box(cauldron.buildingToSpawn, 2, 2, true);
        // Like the temple and campfire, the cauldron building gets a 2 by 2 trigger, and its
        // collision component refers back to the building.
        cauldron.buildingToSpawn.AddComponent<Arc_Cauldron_Collision>().cauldronObject = cauldron.buildingToSpawn;

        // The building manager holds the plot objects, not the spawned buildings, in the order
        // temple, tower, campfire, cauldron.
        Kit.Obj("BuildingManager", "BuildingManager").AddComponent<Arc_Building_Manager>().buildings_ObjectArray =
            new[] { temple.gameObject, tower.gameObject, campfire.gameObject, cauldron.gameObject };
        // Zones are listed near first, then east.
        Kit.Obj("EnemyManager", "EnemyManager").AddComponent<Arc_Enemy_Manager>().enemyZones_ObjectArray = new[] { nearZone.gameObject, eastZone.gameObject };

        // Last, so that the icons', plots' and zones' Starts have run before its Start checks their unlocks.
        GameObject managers = Kit.Obj("Managers", "Managers");
        Arc_Gameplay_Manager gameplay = managers.AddComponent<Arc_Gameplay_Manager>();
        gameplay.isPlayerAlive = true;
        gameplay.gameOverTimer = 2f;
        gameplay.player_Health_Fill_UIObject = healthFill.gameObject;
        gameplay.player_Health_Text_UIObject = healthText.gameObject;
        gameplay.player_Health_Max = 100f;
        gameplay.player_Health_Current = 100f;
        gameplay.player_Mana_Fill_UIObject = manaFill.gameObject;
        gameplay.player_Mana_Text_UIObject = manaText.gameObject;
        gameplay.player_Mana_Max = 20f;
        gameplay.player_Mana_Current = 20f;
        gameplay.player_Mana_Regen_Timer_Max = 1f;
        gameplay.player_XP_Fill_UIObject = xpFill.gameObject;
        gameplay.player_XP_Text_UIObject = xpText.gameObject;
        // The first XP target is 3, the same as player_XP_Targets[1] for the starting level 1.
        gameplay.player_XP_Max = 3f;
        gameplay.player_XP_Collect_Value = 1;
        gameplay.player_XP_Target_UIObject = xpTarget.gameObject;
        gameplay.player_XP_Level_UIObject = levelText.gameObject;
        gameplay.player_XP_Level = 1;
        // Targets are indexed by level: level 1 needs 3, level 2 needs 5, up to 12 at index 5.
        gameplay.player_XP_Level_Targets = new[] { 0, 3, 5, 8, 10, 12 };
        gameplay.player_XP_Notification_Object = notice.gameObject;
        // Index 0 is empty and each later index names what that level opens. These match the plot
        // unlock levels (temple 1, tower and campfire 2, cauldron 3) and the spell icons, whose
        // unlock level equals their id.
        gameplay.levelup_Unlock_String = new[] { "", "Fireball & Temple", "Totem, Lookout Tower & Campfire", "Spell 3 & Cauldron", "Spell 4", "Spell 5" };
        gameplay.levelup_Unlock_Image = new Sprite[6];
        // Sprites named Unlock0 to Unlock5 fill the image table, one per entry of the string
        // table.
        for (int i = 0; i < 6; i++) gameplay.levelup_Unlock_Image[i] = Kit.Sprite("Unlock" + i);
        managers.AddComponent<Arc_UI_Manager>();
        managers.AddComponent<endGame_Actions>();
        // The restart button mirrors the help button on the left edge at (-370, 270).
        Kit.Button("RestartButton", gameplay.RestartGame, hud.transform, new Vector3(-370, 270, 0));
    }

    static Arc_UI_Panel_Position_Control Panel(string name, GameObject hud, Vector3 position, Vector3 slide)
    {
        // Each panel is a HUD image with the slide component added; every panel built this way
        // slides at 600.
        Arc_UI_Panel_Position_Control panel = Kit.Image(name, hud.transform, position).gameObject.AddComponent<Arc_UI_Panel_Position_Control>();
        panel.targetPositionModifier = slide;
        panel.slideSpeed = 600f;
        return panel;
    }

    static GameObject SpellObject(string name)
    {
        GameObject spell = Kit.Obj(name);
        spell.AddComponent<Arc_Spell_Activation>();
        return spell;
    }

    static GameObject Icon(int id, GameObject hud, GameObject spell, Arc_Spell_Selector selector)
    {
        Arc_Spell_UI_Icon_Behaviour icon = null;
        // The lambda captures the variable icon, not its current null value, so a click calls
        // Spell_Icon_Down on the component assigned two lines later.
        Button button = Kit.Button("SpellIcon" + id, () => icon.Spell_Icon_Down(), hud.transform, new Vector3(-160 + 80 * id, -260, 0));
        button.GetComponent<Image>().sprite = Kit.Sprite("SpellLocked");
        icon = button.gameObject.AddComponent<Arc_Spell_UI_Icon_Behaviour>();
        icon.connectedSpellManagerObject = spell;
        icon.spell_ID = id;
        icon.spell_LevelUnlock = id;
        Text number = Kit.Text("SpellNumber" + id, button.transform, "", new Vector3(-30, -30, 0));
        // The spell number text is created hidden.
        number.enabled = false;
        icon.spell_NumberText = number.gameObject;
        icon.spell_Icon_Frame_Object = Kit.Image("SpellFrame" + id, button.transform).gameObject;
        icon.spell_Icon_Foreground_Object = Kit.Image("SpellForeground" + id, button.transform).gameObject;
        // Both the button image and the foreground start on the locked sprite; the spell's own
        // background and foreground sprites are only stored.
        icon.spell_Icon_Foreground_Object.GetComponent<Image>().sprite = Kit.Sprite("SpellLocked");
        icon.spell_Icon_Background_Sprite = Kit.Sprite("Spell" + id + "Background");
        icon.spell_Icon_Foreground_Sprite = Kit.Sprite("Spell" + id + "Foreground");
        return button.gameObject;
    }

    /// <summary>A short-lived effect that fades out and removes itself.</summary>
    static GameObject Effect(string name, Color colour, float seconds = 0.5f)
    {
        GameObject effect = Kit.Prefab(name);
        Kit.Renderer(effect, colour);
        Arc_SimpleFade fade = effect.AddComponent<Arc_SimpleFade>();
        fade.isFadeActive = true;
        // The starting colour keeps the given RGB with alpha 0, and the target is the given colour
        // itself, over one loop of the given length.
        fade.startingColour = new Color(colour.r, colour.g, colour.b, 0);
        fade.targetColour = colour;
        fade.fadingCurve = Kit.Curve(0, 0, 1, 1);
        fade.numberOfLoops = 1;
        fade.fadeTimeInSeconds = seconds;
        fade.destroyOnCompletion = true;
        return effect;
    }

    static Arc_SimpleScale Scale(GameObject g, float seconds, int loops, Arc_SimpleScale.ScaleActionOnComplete onComplete)
    {
        Arc_SimpleScale scale = g.AddComponent<Arc_SimpleScale>();
        scale.isScaleActive = true;
        scale.isGettingBigger = true;
        scale.scalingCurve = Kit.Curve(0, 0.5f, 1, 1);
        scale.numberOfLoops = loops;
        scale.scaleTimeInSeconds = seconds;
        scale.scaleSizeMultiplier = 1.5f;
        scale.scaleActionOnComplete = onComplete;
        // Only the stay mode destroys the object on completion: the spawn effect uses stay and is
        // destroyed after its one loop, while the unlock effect's bounce mode leaves it alive.
        scale.destroyOnCompletion = onComplete == Arc_SimpleScale.ScaleActionOnComplete.stay;
        return scale;
    }

    static GameObject FireballPrefab()
    {
        GameObject fireball = Kit.Prefab("Fireball", "fireball");
        Kit.Renderer(fireball, new Color(1, 0.5f, 0));
        Kit.Circle(fireball, 0.2f, true);
        Arc_Fireball_Behaviour behaviour = fireball.AddComponent<Arc_Fireball_Behaviour>();
        // The fireball's lifetime of 1.5 is set on the prefab separately from the manager's
        // fireball_Life, which is also 1.5.
        behaviour.fireball_LifeTimer_Reset = 1.5f;
        behaviour.startHomingActionTimer_Reset = 0.2f;
        behaviour.homingRotationSpeed = 5f;
        // The explosion is a fading effect with an explosion behaviour added on top; it fades over
        // 0.6 seconds instead of the default 0.5.
        GameObject explosion = Effect("FireballExplosion", new Color(1, 0.5f, 0), 0.6f);
        Arc_Explosion_Behaviour blast = explosion.AddComponent<Arc_Explosion_Behaviour>();
        blast.explosionActive = true;
        blast.explosionScaleReset = 0.2f;
        blast.explosionScaleSpeed = 4f;
        blast.explosionRotateSpeed = 5f;
        blast.maxExplosionSize = 1f;
        behaviour.fireball_ExplosionPrefab = explosion;
        return fireball;
    }

    static GameObject FlameballPrefab()
    {
        GameObject flameball = Kit.Prefab("Flameball", "flameball");
        Kit.Renderer(flameball, Color.red);
        Kit.Circle(flameball, 0.2f, true);
        Arc_Sentinel_Flameball_Behaviour behaviour = flameball.AddComponent<Arc_Sentinel_Flameball_Behaviour>();
        behaviour.fireball_Speed = 5f;
        behaviour.fireball_LifeTimer_Reset = 4f;
        return flameball;
    }

    static GameObject ImpactPrefab()
    {
        GameObject impact = Kit.Prefab("ImpactEffect", "impacteffect");
        Kit.Renderer(impact, Color.yellow);
        impact.AddComponent<Arc_Impact_Effect_Behaviour>().impactEffect_SizeMagnitude = 2f;
        return impact;
    }

    static GameObject XPOrbPrefab()
    {
        GameObject orb = Kit.Prefab("XPOrb", "xp");
        Kit.Renderer(orb, Color.cyan);
        Kit.Circle(orb, 0.2f, true);
        Arc_XP_Behaviour behaviour = orb.AddComponent<Arc_XP_Behaviour>();
        behaviour.newPositionTimerReset = 0.5f;
        behaviour.floatAbout_Speed = 2f;
        behaviour.floatAbout_Range = 0.3f;
        behaviour.floatAbout_RotateSpeed = 90f;
        behaviour.xpCollectionPrefab = Effect("XPCollectEffect", Color.cyan);
        // The orb's fade curve is set to last 10 seconds through fade_Lifetime.
        behaviour.fade_Curve = Kit.Curve(0, 0, 0.2f, 1, 1, 1);
        behaviour.fade_Lifetime = 10f;
        return orb;
    }

    static GameObject ShieldPrefab()
    {
        GameObject shield = Kit.Prefab("Shield", "shield");
        Kit.Renderer(shield, new Color(0.5f, 0.8f, 1, 0.6f));
        Kit.Circle(shield, 0.6f, true);
        // The dissipate effect takes the shield's colour without its 0.6 alpha.
        shield.AddComponent<Arc_Shield_For_Player_Behaviour>().shieldDissipateEffectPrefab = Effect("ShieldDissipateEffect", new Color(0.5f, 0.8f, 1));
        return shield;
    }

    static GameObject TotemPrefab()
    {
        GameObject totem = Kit.Prefab("Totem", "totem");
        Kit.Renderer(totem);
        Kit.Circle(totem, 0.3f, true);
        Arc_Totem_Behaviour behaviour = totem.AddComponent<Arc_Totem_Behaviour>();
        behaviour.totem_LifeTimer_Reset = 2f;
        // The flash speed curve runs from 2 at its start to 12 at its end.
        behaviour.totemFlash_TimerSpeed_Curve = Kit.Curve(0, 2, 1, 12);
        behaviour.colour1 = Color.white;
        behaviour.colour2 = Color.red;
        GameObject explosion = Effect("TotemExplosion", new Color(1, 0.3f, 0));
        // The totem explosion is a fading effect given its own trigger circle of radius 1.5 and a
        // 0.3 second lifetime.
        Kit.Circle(explosion, 1.5f, true);
        Arc_Totem_Explosion_Behaviour blast = explosion.AddComponent<Arc_Totem_Explosion_Behaviour>();
        blast.explosion_LifeTimer = 0.3f;
        behaviour.explosionPrefab = explosion;
        // The flash fades over 0.2 seconds.
        behaviour.flashPrefab = Effect("TotemFlash", Color.white, 0.2f);
        return totem;
    }

    /// <summary>A pooled enemy: its own sprite, a trigger and a body so that fireballs and blasts reach it.</summary>
    static GameObject EnemyPrefab(string name, Arc_Enemy_Attributes.EnemyType type, float health, int xp)
    {
        GameObject enemy = Kit.Prefab(name, "Enemy");
        Kit.Renderer(enemy);
        Kit.Circle(enemy, 0.4f, true);
        // Each enemy gets both a trigger circle of radius 0.4 and a body.
        Kit.Body(enemy);
        Attributes(enemy, type, health, xp);
        return enemy;
    }

    static void Attributes(GameObject enemy, Arc_Enemy_Attributes.EnemyType type, float health, int xp)
    {
        Arc_Enemy_Attributes attributes = enemy.AddComponent<Arc_Enemy_Attributes>();
        attributes.enemyType = type;
        attributes.enemyHealthMax = health;
        // Every call builds a fresh health bar prefab and death effect, so the four walls get four
        // bars and four effects, all named WallDeathEffect.
        GameObject bar = Kit.Prefab("HealthBar");
        // The bar's renderer starts red with alpha 0.
        Kit.Renderer(bar, new Color(1, 0, 0, 0));
        bar.AddComponent<Arc_HealthBar_Behaviour>();
        attributes.healthBarPrefab = bar;
        attributes.enemyDeathEffectPrefab = Effect(enemy.name + "DeathEffect", Color.magenta);
        attributes.xpObjectsToSpawn = xp;
        attributes.xpObjectsScatterRange = 1f;
        attributes.spawnCountdownTimer_Reset = 1f;
    }

    static GameObject BatPrefab()
    {
        // Bats have 30 health and drop 2 XP objects; sentinels and swarms drop 3.
        GameObject bat = EnemyPrefab("Bat", Arc_Enemy_Attributes.EnemyType.bat, 30f, 2);
        Arc_Bat_Behaviour behaviour = bat.AddComponent<Arc_Bat_Behaviour>();
        behaviour.isFloatAboutActive = true;
        behaviour.newPositionTimerReset = 1f;
        behaviour.floatAboutSpeed = 2f;
        behaviour.floatAboutRange = 0.5f;
        return bat;
    }

    static GameObject SentinelPrefab(GameObject flameball)
    {
        GameObject sentinel = EnemyPrefab("Sentinel", Arc_Enemy_Attributes.EnemyType.sentinel, 40f, 3);
        Arc_Sentinel_Behaviour behaviour = sentinel.AddComponent<Arc_Sentinel_Behaviour>();
        // The flame sprite sits 0.4 above the sentinel's centre and is red to begin with.
        behaviour.flame_SpriteObject = Kit.Child(sentinel, "SentinelFlame", new Vector3(0, 0.4f, 0));
        Kit.Renderer(behaviour.flame_SpriteObject, Color.red);
        behaviour.flame_Colour1 = Color.red;
        behaviour.flame_Colour2 = Color.yellow;
        behaviour.flamer_DelayTimer_Reset = 2f;
        behaviour.flame_Prefab = flameball;
        behaviour.flameball_Attack_Srength = 5;
        return sentinel;
    }

    static GameObject SwarmPrefab()
    {
        GameObject swarm = EnemyPrefab("Swarm", Arc_Enemy_Attributes.EnemyType.swarm, 50f, 3);
        Swarm_Parent_Behaviour behaviour = swarm.AddComponent<Swarm_Parent_Behaviour>();
        // A swarm starts with 5 members; 20 is stored as the swarm's percentage to live.
        behaviour.sizeOfSwarm_Initial = 5;
        behaviour.swarm_MovementSpeed = 1.5f;
        behaviour.swarm_Percentage_To_Live = 20;
        GameObject child = Kit.Prefab("SwarmChild");
        Kit.Renderer(child);
        Swarm_Child_Behaviour member = child.AddComponent<Swarm_Child_Behaviour>();
        member.newPositionTimer_Reset = 0.5f;
        member.floatAboutSpeed = 3f;
        member.floatAboutRange = 0.4f;
        // Members draw from three colours: green, yellow and a yellow-green.
        member.childColours = new[] { Color.green, Color.yellow, new Color(0.5f, 1, 0) };
        behaviour.swarmPrefab = child;
        return swarm;
    }

    /// <summary>A citadel wall: a trigger that fireballs and blasts hit, and a solid inner part.</summary>
    static GameObject Wall(GameObject parent, Vector3 localPosition)
    {
        GameObject wall = Kit.Child(parent, "Wall", localPosition);
        // The wall tag is set directly on each wall.
        wall.tag = "wall";
        Kit.Renderer(wall, Color.grey);
        Kit.Box(wall, 1, 1, true);
        Kit.Body(wall);
        // Walls reuse the enemy attributes with the wall type, 20 health and 3 XP objects.
        Attributes(wall, Arc_Enemy_Attributes.EnemyType.wall, 20f, 3);
        Arc_Wall_Behaviour behaviour = wall.AddComponent<Arc_Wall_Behaviour>();
        behaviour.isWallAlive = true;
        behaviour.wall_Destroyed_Sprite = Kit.Sprite("WallRubble");
        behaviour.collisionObject = Kit.Child(wall, "WallSolid");
        // The solid child's polygon is a square from -0.4 to 0.4, inside the wall's 1 by 1 trigger
        // box.
        behaviour.collisionObject.AddComponent<PolygonCollider2D>().points = new[] { new Vector2(-0.4f, -0.4f), new Vector2(0.4f, -0.4f), new Vector2(0.4f, 0.4f), new Vector2(-0.4f, 0.4f) };
        return wall;
    }

    static Arc_Enemy_Zone_Area Zone(string name, Vector3 position, Arc_Object_Pool_Manager pools)
    {
        GameObject g = Kit.Obj(name, null, position);
        // Each zone is scaled 8 and drawn translucent red with alpha 0.2.
        g.transform.localScale = new Vector3(8, 8, 1);
        Kit.Renderer(g, new Color(1, 0, 0, 0.2f));
        Arc_Enemy_Zone_Area zone = g.AddComponent<Arc_Enemy_Zone_Area>();
        // Both zones share the same four pool prefabs, in the order bat, sentinel, swarm, liche.
        zone.enemyPrefabs = new[] { pools.bat_Prefab, pools.sentinel_Prefab, pools.swarm_Prefab, pools.liche_Prefab };
        GameObject spawnEffect = Kit.Prefab("SpawnEffect");
        Kit.Renderer(spawnEffect, Color.magenta);
        // The spawn effect uses the stay mode, so it is destroyed after one 1 second grow.
        Scale(spawnEffect, 1f, 1, Arc_SimpleScale.ScaleActionOnComplete.stay);
        spawnEffect.AddComponent<Arc_Enemy_SpawnDelay>();
        zone.enemySpawnEffectPrefab = spawnEffect;
        zone.bat_Spawner_IsAvailable = true;
        // The bat, sentinel and swarm spawners unlock at levels 1, 2 and 3; the liche spawner is
        // marked active here instead and gets no unlock level.
        zone.bat_XPLevel_Unlock = 1;
        zone.batCount_Max = 3;
        zone.bat_SpawnTimer_Reset = 3f;
        zone.sentinel_Spawner_IsAvailable = true;
        zone.sentinel_XPLevel_Unlock = 2;
        zone.sentinelCount_Max = 1;
        zone.sentinel_SpawnTimer_Reset = 5f;
        // For the near zone at (0, 6) the two sentinel spots land at (-3, 8) and (3, 8); for the
        // east zone at (22, 0) they land at (19, 2) and (25, 2).
        zone.sentinel_SpawnPositions = new[] { Kit.Obj(name + "SentinelSpot", null, position + new Vector3(-3, 2, 0)), Kit.Obj(name + "SentinelSpot", null, position + new Vector3(3, 2, 0)) };
        zone.swarm_Spawner_IsAvailable = true;
        zone.swarm_XPLevel_Unlock = 3;
        zone.swarmCount_Max = 1;
        zone.swarm_SpawnTimer_Reset = 8f;
        // The single swarm spot sits 3 above the zone's centre.
        zone.swarm_SpawnPositions = new[] { Kit.Obj(name + "SwarmSpot", null, position + new Vector3(0, 3, 0)) };
        zone.liche_Spawner_IsAvailable = true;
        zone.liche_Spawner_isActive = true;
        zone.licheCount_Max = 1;
        zone.liche_SpawnTimer_Reset = 6f;
        return zone;
    }

    static GameObject UnlockEffectPrefab()
    {
        GameObject effect = Kit.Prefab("UnlockEffect");
        Kit.Renderer(effect, Color.yellow);
        Kit.Circle(effect, 0.5f, true);
        effect.AddComponent<Arc_Building_Site_UnlockEffect_Collision>();
        // The bounce mode with 1000 loops keeps the effect pulsing, and destroyOnCompletion is
        // false because the mode is not stay. All four plots share this one prefab.
        Scale(effect, 0.5f, 1000, Arc_SimpleScale.ScaleActionOnComplete.bounce);
        return effect;
    }

    /// <summary>A building plot: lock icon, build trigger and its building, raised inactive.</summary>
    static Arc_Building_Site_Behaviour Plot(string name, Vector3 position, int unlockLevel, Arc_Building_Site_Behaviour.BuildingDefiniton building, Arc_UI_Panel_Position_Control action, GameObject unlockEffect)
    {
        GameObject plot = Kit.Obj(name, null, position);
        Kit.Renderer(plot, new Color(0.5f, 0.4f, 0.3f));
        Arc_Building_Site_Behaviour site = plot.AddComponent<Arc_Building_Site_Behaviour>();
        site.building_UnlockLevel = unlockLevel;
        site.lockedIconObject = Kit.Child(plot, name + "Lock", new Vector3(0, 0, -0.1f));
        Kit.Renderer(site.lockedIconObject);
        // The lock icon and the disable-lock sprite are the same child object.
        site.disableLockSprite = site.lockedIconObject;
        site.building_SpawnEffect_Prefab = unlockEffect;
        site.disableCollision = Kit.Child(plot, name + "Trigger");
        // The build trigger is a 2 by 2 trigger box on its own child, separate from the plot
        // object.
        Kit.Box(site.disableCollision, 2, 2, true);
        Arc_Building_Site_Collision collision = site.disableCollision.AddComponent<Arc_Building_Site_Collision>();
        collision.action_UIObject = action.gameObject;
        // The text and sprite name come from the enum value's name, so the tower plot shows "Build
        // LookoutTower" and uses the sprite named LookoutTower.
        collision.exampleText = "Build " + building;
        collision.exampleSprite = Kit.Sprite(building.ToString());
        collision.buildingSiteObject = plot;
        site.buildingToSpawn = Kit.Child(plot, building.ToString());
        Kit.Renderer(site.buildingToSpawn);
        // The building starts inactive, so the behaviours Build adds to it afterwards sit on an
        // inactive object until it is spawned.
        site.buildingToSpawn.SetActive(false);
        return site;
    }

    static GameObject FloatingIcon(GameObject building, string name)
    {
        // The icon floats 1 unit above the building it belongs to.
        GameObject icon = Kit.Child(building, name, new Vector3(0, 1, 0));
        Kit.Renderer(icon);
        Arc_SimpleFloatAbout floatAbout = icon.AddComponent<Arc_SimpleFloatAbout>();
        floatAbout.isFloatAboutActive = true;
        floatAbout.newPositionTimerReset = 0.5f;
        floatAbout.floatAboutSpeed = 2f;
        return icon;
    }
}
