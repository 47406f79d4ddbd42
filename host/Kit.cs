using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// What every scene builder needs: plain objects, prefabs, the camera, the AudioManager with its
/// clip list, the Managers and SteamManager objects, UI parts, and blank sprites and clips that
/// carry only a name.
/// </summary>
public static class Kit
{
    /// <summary>A scene object with a tag, a position and a parent.</summary>
    public static GameObject Obj(string name, string tag = null, Vector3 position = default, Transform parent = null)
    {
        GameObject g = new GameObject(name);
        if (tag != null) g.tag = tag;
        if (parent != null) g.transform.SetParent(parent, false);
        g.transform.position = position;
        return g;
    }

    /// <summary>An asset object: not in the scene, only copied by Instantiate.</summary>
    public static GameObject Prefab(string name, string tag = null)
    {
        GameObject g = Engine.Prefab(name);
        if (tag != null) g.tag = tag;
        return g;
    }

    /// <summary>A child of a prefab or scene object, at a local position.</summary>
    public static GameObject Child(GameObject parent, string name, Vector3 localPosition = default)
    {
        GameObject g = new GameObject(name);
        g.transform.SetParent(parent.transform, false);
        g.transform.localPosition = localPosition;
        return g;
    }

    public static Sprite Sprite(string name) { return new Sprite(name); }
    public static AudioClip Clip(string name) { return new AudioClip(name) { length = 1f }; }

    /// <summary>A sprite renderer with a blank sprite named after the object.</summary>
    public static SpriteRenderer Renderer(GameObject g, Color? colour = null)
    {
        SpriteRenderer sr = g.AddComponent<SpriteRenderer>();
        sr.sprite = Sprite(g.name);
        sr.color = colour ?? Color.white;
        return sr;
    }

    public static BoxCollider2D Box(GameObject g, float width = 1f, float height = 1f, bool trigger = false)
    {
        BoxCollider2D c = g.AddComponent<BoxCollider2D>();
        c.size = new Vector2(width, height);
        c.isTrigger = trigger;
        return c;
    }

    public static CircleCollider2D Circle(GameObject g, float radius = 0.5f, bool trigger = false)
    {
        CircleCollider2D c = g.AddComponent<CircleCollider2D>();
        c.radius = radius;
        c.isTrigger = trigger;
        return c;
    }

    public static Rigidbody2D Body(GameObject g, bool kinematic = true, float gravityScale = 0f)
    {
        Rigidbody2D rb = g.AddComponent<Rigidbody2D>();
        rb.isKinematic = kinematic;
        rb.gravityScale = gravityScale;
        return rb;
    }

    /// <summary>The main camera: orthographic, at z = -10.</summary>
    public static Camera Camera(float x = 0, float y = 0, float size = 5f)
    {
        Camera cam = Obj("Main Camera", "MainCamera", new Vector3(x, y, -10)).AddComponent<Camera>();
        cam.orthographicSize = size;
        return cam;
    }

    /// <summary>The camera's death spin: drift to the target, spin and zoom on a curve with a little shake.</summary>
    public static camera_DeathSpin DeathSpin(Camera cam)
    {
        camera_DeathSpin spin = cam.gameObject.AddComponent<camera_DeathSpin>();
        spin.cameraMoveSpeed = 2f;
        spin.cameraShake_Curve = Curve(0, 0, 0.5f, 1, 1, 0.8f);
        spin.cameraShake_ZoomAmount = 3f;
        spin.cameraShake_Modifier_Max = 0.1f;
        spin.cameraShake_Duration = 2f;
        return spin;
    }

    /// <summary>The AudioManager object with its two sources.</summary>
    public static GameObject Audio()
    {
        GameObject g = Obj("AudioManager", "AudioManager");
        AudioManager am = g.AddComponent<AudioManager>();
        am.musicSource = g.AddComponent<AudioSource>();
        am.efxSource = g.AddComponent<AudioSource>();
        return g;
    }

    /// <summary>The AudioManager with the scene's clip list, every clip a blank.</summary>
    public static GameObject Audio<TList>() where TList : MonoBehaviour
    {
        GameObject g = Audio();
        FillClips(g.AddComponent<TList>());
        return g;
    }

    /// <summary>Gives every empty AudioClip field of a component a blank clip named after the field.</summary>
    public static void FillClips(object component)
    {
        foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            if (f.FieldType == typeof(AudioClip) && f.GetValue(component) == null) f.SetValue(component, Clip(f.Name));
    }

    /// <summary>The object tagged SteamManager, so that the achievement calls run.</summary>
    public static void Steam() { Obj("SteamManager", "SteamManager").AddComponent<SteamManager>(); }

    /// <summary>The object tagged Managers with the shared Analytics_Manager, achievement_Manager and endGame_Actions.</summary>
    public static GameObject Managers()
    {
        GameObject g = Obj("Managers", "Managers");
        g.AddComponent<Analytics_Manager>();
        g.AddComponent<achievement_Manager>();
        g.AddComponent<endGame_Actions>();
        return g;
    }

    /// <summary>A UI object (RectTransform) under a parent, at a local position.</summary>
    public static GameObject UI(string name, Transform parent = null, Vector3 localPosition = default, string tag = null)
    {
        GameObject g = new GameObject(name, typeof(RectTransform));
        if (tag != null) g.tag = tag;
        if (parent != null) g.transform.SetParent(parent, false);
        g.transform.localPosition = localPosition;
        return g;
    }

    /// <summary>The object named "Canvas" that holds the UI, as large as the 800x600 screen.</summary>
    public static GameObject Canvas()
    {
        GameObject canvas = UI("Canvas");
        ((RectTransform)canvas.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
        return canvas;
    }

    public static Text Text(string name, Transform parent = null, string text = "", Vector3 localPosition = default)
    {
        Text t = UI(name, parent, localPosition).AddComponent<Text>();
        t.text = text;
        return t;
    }

    public static Image Image(string name, Transform parent = null, Vector3 localPosition = default, float fill = 1f)
    {
        Image im = UI(name, parent, localPosition).AddComponent<Image>();
        im.sprite = Sprite(name);
        im.fillAmount = fill;
        return im;
    }

    public static Button Button(string name, UnityAction onClick, Transform parent = null, Vector3 localPosition = default)
    {
        GameObject g = UI(name, parent, localPosition);
        g.AddComponent<Image>().sprite = Sprite(name);
        Button b = g.AddComponent<Button>();
        b.onClick.AddListener(onClick);
        return b;
    }

    /// <summary>An effect prefab that fades out over some seconds and removes itself (simpleFade).</summary>
    public static GameObject Effect(string name, float seconds = 0.5f, Color? colour = null)
    {
        GameObject effect = Prefab(name);
        Renderer(effect);
        simpleFade fade = effect.AddComponent<simpleFade>();
        fade.isFadeActive = true;
        fade.startingColour = colour ?? Color.white;
        fade.targetColour = new Color(fade.startingColour.r, fade.startingColour.g, fade.startingColour.b, 0);
        fade.fadingCurve = Curve(0, 1, 1, 0);
        fade.numberOfLoops = 1;
        fade.fadeTimeInSeconds = seconds;
        fade.destroyOnCompletion = true;
        return effect;
    }

    /// <summary>A rising score: its UI prefab rises 60 pixels over a second from where it is put, then ends (ui_ObjectMover).</summary>
    public static ui_ObjectMover Rise(GameObject score)
    {
        ui_ObjectMover mover = score.AddComponent<ui_ObjectMover>();
        mover.isMoveActive = true;
        mover.moveDirection = ui_ObjectMover.MoveDirection.exit;
        mover.moveVector = new Vector2(0, 60);
        mover.uiMoveTimeInSeconds = 1f;
        mover.uiTranslate_Curve = Curve(0, 0, 1, 1);
        mover.numberOfLoops = 1;
        return mover;
    }

    /// <summary>A curve through (time, value) pairs, flat at each key.</summary>
    public static AnimationCurve Curve(params float[] timeValue)
    {
        Keyframe[] keys = new Keyframe[timeValue.Length / 2];
        for (int i = 0; i < keys.Length; i++) keys[i] = new Keyframe(timeValue[2 * i], timeValue[2 * i + 1]);
        return new AnimationCurve(keys);
    }
}
