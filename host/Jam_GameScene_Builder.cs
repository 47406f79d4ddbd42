/*
 * Builds the Jam scene in code: camera, an AudioManager whose clip fields get blank clips, the
 * Steam object, a stack of sprites placed by depth, and then the Managers object. With the camera
 * at z = -10, the layers run from back to front: the room at z = 5, items at 0, spectres at -0.5,
 * the blocker at -1, shocklines at -2, the shock panel at -3 and the fade panel at -4. The
 * Managers step has to come last, because Jam_Room_Manager and Jam_Gameplay_Manager are handed the
 * arrays, panels and score text made above.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>Jam: a room behind a view blocker; one item shows at each lift, a miss brings a spectre closer.</summary>
public static class Jam_GameScene_Builder
{
    public static void Build()
    {
        Kit.Camera();
        Kit.Audio<Jam_AudioList>();
        Kit.Steam();

        GameObject room = Kit.Obj("Room", null, new Vector3(0f, 0f, 5f));
        Kit.Renderer(room, new Color(0.3f, 0.25f, 0.2f, 1f));
        room.transform.localScale = new Vector3(12f, 8f, 1f);
        room.AddComponent<Jam_Room_Behaviour>();

        // One effect prefab is shared by all four items; it fades from white to transparent over
        // Kit.Effect's default 0.5 s and then destroys itself.
        GameObject effect = Kit.Effect("itemEffect");

        Vector3[] itemPositions = { new Vector3(-3f, -1f, 0f), new Vector3(-1f, 1.5f, 0f), new Vector3(1.5f, -2f, 0f), new Vector3(3.5f, 1f, 0f) };
        GameObject[] items = new GameObject[itemPositions.Length];
        for (int i = 0; i < items.Length; i++)
        {
            items[i] = Kit.Obj("Item " + i, null, itemPositions[i]);
            // Items start with both sprite and collider switched off, so none can be seen or
            // clicked until something turns them on.
            Kit.Renderer(items[i]).enabled = false;
            Kit.Box(items[i]).enabled = false;
            items[i].AddComponent<Jam_Item_Behaviour>().itemDestroyEffect_Prefab = effect;
        }

        GameObject blocker = Kit.Obj("View Blocker", null, new Vector3(0f, 0f, -1f));
        Kit.Renderer(blocker, Color.black);
        Kit.Box(blocker, 12f, 8f);
        blocker.AddComponent<Jam_View_Blocker_Behaviour>();

        GameObject[] spectres = new GameObject[4];
        for (int i = 0; i < spectres.Length; i++)
        {
            // Spectres step 3 units right and 0.5 down per index, giving (-4.5, 2.5), (-1.5, 2),
            // (1.5, 1.5) and (4.5, 1). All of them start hidden.
            spectres[i] = Kit.Obj("Spectre " + i, null, new Vector3(-4.5f + 3f * i, 2.5f - 0.5f * i, -0.5f));
            Kit.Renderer(spectres[i], new Color(0.8f, 0.9f, 1f, 0.8f)).enabled = false;
            spectres[i].AddComponent<Jam_Spectre_Behaviour>();
        }

        GameObject[] shocklines = new GameObject[3];
        for (int i = 0; i < shocklines.Length; i++)
        {
            // The three shocklines sit at x = -4, 0 and 4. They are white with alpha 0, and their
            // fade curve runs from 0 at time 0 to 1 at time 1.
            shocklines[i] = Kit.Obj("Shockline " + i, null, new Vector3(-4f + 4f * i, 0f, -2f));
            Kit.Renderer(shocklines[i], new Color(1f, 1f, 1f, 0f));
            Jam_Shockline_Behaviour line = shocklines[i].AddComponent<Jam_Shockline_Behaviour>();
            line.isJitterActive = true;
            line.scale_JitterMultiplierRange = 0.1f;
            line.isFadeActive = true;
            line.fade_Curve = Kit.Curve(0f, 0f, 1f, 1f);
        }

        GameObject shockPanel = Kit.Obj("Shock Panel", null, new Vector3(0f, 0f, -3f));
        Kit.Renderer(shockPanel, new Color(1f, 0f, 0f, 0f));
        shockPanel.transform.localScale = new Vector3(12f, 8f, 1f);
        Jam_ShockPanel_Behaviour shock = shockPanel.AddComponent<Jam_ShockPanel_Behaviour>();
        shock.isFadeActive = true;
        // Curve keys (0, 0) and (1, 0.6) top the red panel's curve at 0.6, with a timeToFade of
        // 0.5 s.
        shock.fade_Curve = Kit.Curve(0f, 0f, 1f, 0.6f);
        shock.timeToFade = 0.5f;

        GameObject fadePanel = Kit.Obj("Fade Panel", null, new Vector3(0f, 0f, -4f));
        Kit.Renderer(fadePanel, new Color(0f, 0f, 0f, 0f));
        fadePanel.transform.localScale = new Vector3(12f, 8f, 1f);
        Jam_ShockPanel_Behaviour fadeOut = fadePanel.AddComponent<Jam_ShockPanel_Behaviour>();
        fadeOut.fade_Curve = Kit.Curve(0f, 1f, 1f, 0f);
        fadeOut.timeToFade = 1.5f;

        Text score = Kit.Text("Score", null, "0", new Vector3(0f, 260f, 0f));

        GameObject managers = Kit.Managers();
        Jam_Gameplay_Manager gm = managers.AddComponent<Jam_Gameplay_Manager>();
        gm.isPlayerAlive = true;
        gm.gameScore_UI_Object = score.gameObject;
        gm.tickingAudioTimer_Reset = 1f;
        Jam_Room_Manager rm = managers.AddComponent<Jam_Room_Manager>();
        rm.roomItemArray = items;
        rm.isItemFound = true;
        rm.viewBlockerObject = blocker;
        rm.isBlockerEnabled = true;
        rm.viewBlockerTimer_Enabled_Reset = 1.5f;
        rm.viewBlockerTimer_Disabled_Reset = 1f;
        rm.spectreArray = spectres;
        rm.shocklineArray = shocklines;
        rm.shockPanel = shockPanel;
        rm.fadePanel = fadePanel;
        rm.spectreAudio_Curve = Kit.Curve(0f, 0.2f, 1f, 1f);
    }
}
