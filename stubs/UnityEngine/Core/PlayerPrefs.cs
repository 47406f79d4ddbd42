// Stand-in for the Unity engine: PlayerPrefs, kept in a plain "key=value" file so that a record
// survives a restart. The host and the tests point Path at another file.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        public static string Path = "playerprefs.txt";

        static Dictionary<string, int> Load()
        {
            Dictionary<string, int> values = new Dictionary<string, int>();
            if (!File.Exists(Path)) return values;
            foreach (string line in File.ReadAllLines(Path))
            {
                int eq = line.LastIndexOf('=');
                if (eq > 0 && int.TryParse(line.Substring(eq + 1), out int v)) values[line.Substring(0, eq)] = v;
            }
            return values;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Load().TryGetValue(key, out int v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> values = Load();
            values[key] = value;
            List<string> lines = new List<string>();
            foreach (var kv in values) lines.Add(kv.Key + "=" + kv.Value);
            File.WriteAllLines(Path, lines);
        }
    }
}
