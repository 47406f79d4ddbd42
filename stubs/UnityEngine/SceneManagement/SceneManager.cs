// Stand-in for the Unity engine: SceneManager and Scene. LoadScene takes effect at the end of
// the frame, from the build list that the host registers with the Engine.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; }
        public int buildIndex { get; }
        internal Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return Engine.activeScene; }
        public static void LoadScene(int sceneBuildIndex) { Engine.RequestLoad(sceneBuildIndex); }
        public static void LoadScene(string sceneName)
        {
            int index = Engine.SceneIndex(sceneName);
            if (index < 0) throw new System.ArgumentException("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
            Engine.RequestLoad(index);
        }
    }
}
