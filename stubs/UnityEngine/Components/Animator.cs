// Stand-in for the Unity engine: Animator keeps the parameters the scripts set; nothing is animated.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        // Bools and triggers share one store, as in Unity, where a trigger is a bool that resets.
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
        public void ResetTrigger(string name) { bools[name] = false; }
    }
}
