// Stand-in for UnityEngine's PlayerPrefs (Unity is not available here): only what src/ uses.
// The strings live in PlayerPrefs.json under Application.persistentDataPath: read on first use, written on
// every change. Engine.Reset makes them be read again.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;

        public static bool HasKey(string key)
        {
            return Values().ContainsKey(key);
        }

        /// <summary>The stored string, or "" when there is none.</summary>
        public static string GetString(string key)
        {
            string value;
            return Values().TryGetValue(key, out value) ? value : "";
        }

        public static void SetString(string key, string value)
        {
            Values()[key] = value;
            Save();
        }

        public static void DeleteKey(string key)
        {
            if (Values().Remove(key))
            {
                Save();
            }
        }

        internal static void Forget()
        {
            values = null;
        }

        private static string FilePath()
        {
            return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
        }

        private static Dictionary<string, string> Values()
        {
            if (values == null)
            {
                string path = FilePath();
                values = File.Exists(path)
                    ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
                    : new Dictionary<string, string>();
            }
            return values;
        }

        private static void Save()
        {
            File.WriteAllText(FilePath(), JsonSerializer.Serialize(values));
        }
    }
}
