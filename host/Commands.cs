/*
 * Parses one typed line into a verb and an argument and drives the engine with it. Key and mouse
 * verbs set input state, the tap, click and button verbs also step frames, and show prints a
 * snapshot of the scene. Numbers are parsed with the invariant culture, and mouse positions are
 * given in world units and converted through the main camera. Execute returns false only for quit,
 * so a caller can read lines until it gets that value.
 */
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The player's typed commands (see README): wait, hold, release, tap, mouse, down, up, click,
/// button, show, scene.
/// </summary>
public static class Commands
{
    /// <summary>
    /// Using the invariant culture means "0.5" is read with a dot as the decimal separator whatever
    /// the machine's locale is.
    /// </summary>
    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>Runs one command line; returns false for quit.</summary>
    public static bool Execute(string line)
    {
        line = line.Trim();
        int space = line.IndexOf(' ');
        // Only the first space splits the line, so "hold left shift" gives the verb "hold" and the
        // argument "left shift".
        string verb = space < 0 ? line : line.Substring(0, space);
        string arg = space < 0 ? "" : line.Substring(space + 1).Trim();
        switch (verb)
        {
            // A blank line leaves the trimmed line empty and does nothing.
            case "": break;
            case "quit": return false;
            case "wait": Engine.Run(Number(arg)); break;
            case "hold": Engine.SetKey(arg, true); break;
            case "release": Engine.SetKey(arg, false); break;
            // The key is held for one stepped frame and released for another, so both the press
            // and the release reach the game.
            case "tap": Engine.SetKey(arg, true); Engine.Step(); Engine.SetKey(arg, false); Engine.Step(); break;
            case "mouse":
                // The argument must hold two numbers; with fewer, xy[1] throws an index error.
                string[] xy = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                // The world point (x, y, 0) is turned into a screen position through Camera.main,
                // so a main camera must exist.
                Engine.SetMousePosition(Camera.main.WorldToScreenPoint(new Vector3(Number(xy[0]), Number(xy[1]), 0)));
                break;
            case "down": Engine.SetMouseButton(int.Parse(arg), true); break;
            case "up": Engine.SetMouseButton(int.Parse(arg), false); break;
            // The click follows the same pattern as tap, with one frame down and one frame up.
            case "click": Engine.SetMouseButton(int.Parse(arg), true); Engine.Step(); Engine.SetMouseButton(int.Parse(arg), false); Engine.Step(); break;
            case "button": ClickButton(arg); break;
            case "show": Engine.Output.Write(Show()); break;
            case "scene": Engine.LoadScene(arg); break;
            // An unknown verb is reported on standard error and still returns true, so input
            // reading goes on.
            default: Console.Error.WriteLine("Unknown command: " + line); break;
        }
        return true;
    }

    static void ClickButton(string name)
    {
        foreach (GameObject g in Engine.SceneObjects)
        {
            Button b = g.GetComponent<Button>();
            // The first object that matches the name exactly, is active in the hierarchy and has a
            // Button is the one used.
            if (g.name != name || !g.activeInHierarchy || b == null) continue;
            // A disabled or non-interactable button is not invoked, but a frame is still stepped
            // and the search ends without an error.
            if (b.enabled && b.interactable) b.onClick.Invoke();
            Engine.Step();
            return;
        }
        // This is reached only when no active object with that name has a Button.
        Console.Error.WriteLine("No active button named " + name);
    }

    /// <summary>The active scene, then each active object in the camera's view or on a canvas.</summary>
    public static string Show()
    {
        StringBuilder text = new StringBuilder("Scene " + SceneManager.GetActiveScene().name + "\n");
        Camera cam = Camera.main;
        foreach (GameObject g in Engine.SceneObjects)
        {
            if (!g.activeInHierarchy) continue;
            Vector3 p = g.transform.position;
            // Canvas objects are recognised by their RectTransform and are listed without the
            // camera check.
            bool onCanvas = g.transform is RectTransform;
            if (!onCanvas)
            {
                // Without a main camera, every world object is skipped.
                if (cam == null) continue;
                Vector3 v = cam.WorldToViewportPoint(p);
                // Viewport coordinates from 0 to 1 are in view; the edges themselves count.
                if (v.x < 0 || v.x > 1 || v.y < 0 || v.y > 1) continue;
            }
            // With the "0.##" format, 1.234 prints as 1.23 and 3 prints as 3.
            text.Append("  " + g.name + " (" + p.x.ToString("0.##", CultureInfo.InvariantCulture) + ", " + p.y.ToString("0.##", CultureInfo.InvariantCulture) + ")");
            Text t = g.GetComponent<Text>();
            TextMesh tm = g.GetComponent<TextMesh>();
            if (t != null) text.Append(" text=\"" + t.text + "\" colour=" + t.color + (t.enabled ? "" : " hidden"));
            // A TextMesh is marked hidden when its MeshRenderer is disabled.
            if (tm != null) text.Append(" text=\"" + tm.text + "\"" + (g.GetComponent<MeshRenderer>() is MeshRenderer mr && !mr.enabled ? " hidden" : ""));
            Camera c = g.GetComponent<Camera>();
            if (c != null) text.Append(" size=" + c.orthographicSize.ToString("0.##", CultureInfo.InvariantCulture) + " rotation=" + g.transform.eulerAngles.z.ToString("0.##", CultureInfo.InvariantCulture) + " background=" + c.backgroundColor);
            SpriteRenderer sr = g.GetComponent<SpriteRenderer>();
            Image im = g.GetComponent<Image>();
            if (sr != null) text.Append(" sprite=" + (sr.sprite == null ? "none" : sr.sprite.name) + " colour=" + sr.color + (sr.enabled ? "" : " hidden"));
            // Fill is printed only when it is below 1, for example fill=0.5 on a half-empty bar.
            if (im != null) text.Append(" image=" + (im.sprite == null ? "none" : im.sprite.name) + " colour=" + im.color + (im.fillAmount < 1 ? " fill=" + im.fillAmount.ToString("0.##", CultureInfo.InvariantCulture) : "") + (im.enabled ? "" : " hidden"));
            text.Append("\n");
        }
        return text.ToString();
    }
}
