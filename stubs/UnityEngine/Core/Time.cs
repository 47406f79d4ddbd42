// Stand-in for the Unity engine: Time, with a fixed 1/60 s frame so that runs repeat.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get { return Engine.FrameTime; } }
    }

    public static class Screen
    {
        public static int width { get { return 800; } }
        public static int height { get { return 600; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Output.WriteLine(message); }
    }
}
