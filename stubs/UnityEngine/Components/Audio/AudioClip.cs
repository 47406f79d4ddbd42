// Stand-in for the Unity engine: AudioClip, a blank placeholder that carries only a name and a
// length in seconds that the host may set.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; set; }

        public AudioClip(string name) { this.name = name; }
    }
}
