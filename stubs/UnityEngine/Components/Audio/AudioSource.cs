// Stand-in for the Unity engine: AudioSource keeps its clip, settings and whether it plays;
// nothing is heard and time does not advance.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;
        public float time { get; set; }
        public bool isPlaying { get; set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; time = 0f; }
    }
}
