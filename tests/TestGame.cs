using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a scene as the host does, with a fresh PlayerPrefs file, a fixed seed and the printed
/// lines captured, then runs the host's typed commands.
/// </summary>
public static class TestGame
{
    public static StringWriter Output;

    public static void Load(string scene, int seed = 1)
    {
        PlayerPrefs.Path = Path.Combine(Path.GetTempPath(), "unity-test-prefs-" + System.Environment.ProcessId + ".txt");
        File.Delete(PlayerPrefs.Path);
        Random.InitState(seed);
        Output = new StringWriter();
        Engine.Output = Output;
        Engine.Errors.Clear();
        Engine.ReleaseAll();
        BuildList.Register();
        Engine.LoadScene(scene);
    }

    /// <summary>Runs host commands, one a line.</summary>
    public static void Do(params string[] commands)
    {
        foreach (string c in commands) Commands.Execute(c);
    }

    public static string Scene { get { return SceneManager.GetActiveScene().name; } }
    public static GameObject Find(string name) { return GameObject.Find(name); }
    public static GameObject Tagged(string tag) { return GameObject.FindWithTag(tag); }
    public static bool Printed(string text) { return Output.ToString().Contains(text); }
}
