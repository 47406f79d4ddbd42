// Stand-in for the Unity engine: Animator keeps the parameters the scripts set; nothing is animated.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        // Bools and triggers share one store, as in Unity, where a trigger is a bool that resets.
        // The names of the parameters that are true.
        List<string> trueParameters = new List<string>();

        public void SetBool(string name, bool value)
        {
            trueParameters.Remove(name);
            if (value) trueParameters.Add(name);
        }
        public void ResetTrigger(string name) { trueParameters.Remove(name); }
    }
}
