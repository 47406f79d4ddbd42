// Stand-in for the Unity engine: Input, read from what the driver holds (keys, mouse buttons,
// pointer). GetAxis follows Unity's default input settings: arrows or a/d and w/s, sensitivity
// and gravity 3, snap.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Reads keys, buttons and pointer from Engine's sets. Only Horizontal and Vertical exist, and
    /// only after AdvanceAxes runs following ResetAxes; before that, or for Unity's other default
    /// axes such as Jump, GetAxis throws here, where Unity returns a value.
    /// </summary>
    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get { return Engine.mousePosition; } }

        public static bool GetKey(KeyCode key) { return Engine.keysHeld.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return Engine.keysPressed.Contains(key); }
        public static bool GetKeyDown(string name) { return GetKeyDown(ToKeyCode(name)); }
        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }

        public static float GetAxis(string axisName)
        {
            if (!axes.ContainsKey(axisName)) throw new ArgumentException("Input Axis " + axisName + " is not setup.");
            return axes[axisName];
        }

        internal static void ResetAxes() { axes.Clear(); }

        // Each axis moves toward the held direction once a frame, read or not.
        internal static void AdvanceAxes()
        {
            Advance("Horizontal", KeyCode.RightArrow, KeyCode.D, KeyCode.LeftArrow, KeyCode.A);
            Advance("Vertical", KeyCode.UpArrow, KeyCode.W, KeyCode.DownArrow, KeyCode.S);
        }

        static void Advance(string axis, KeyCode pos, KeyCode altPos, KeyCode neg, KeyCode altNeg)
        {
            axes.TryGetValue(axis, out float value);
            float target = (GetKey(pos) || GetKey(altPos) ? 1 : 0) - (GetKey(neg) || GetKey(altNeg) ? 1 : 0);
            if (target != 0 && value != 0 && Math.Sign(value) != Math.Sign(target)) value = 0;
            axes[axis] = Mathf.MoveTowards(value, target, 3f * Time.deltaTime);
        }

        // Unity's key names: "a", "1", "left", "left ctrl"...
        public static KeyCode ToKeyCode(string name)
        {
            if (name.Length == 1 && name[0] >= 'a' && name[0] <= 'z') return KeyCode.A + (name[0] - 'a');
            if (name.Length == 1 && name[0] >= '0' && name[0] <= '9') return KeyCode.Alpha0 + (name[0] - '0');
            switch (name)
            {
                case "up": return KeyCode.UpArrow;
                case "down": return KeyCode.DownArrow;
                case "left": return KeyCode.LeftArrow;
                case "right": return KeyCode.RightArrow;
                case "left ctrl": return KeyCode.LeftControl;
            }
            throw new ArgumentException("Input Key named: " + name + " is unknown");
        }
    }
}
