// Stand-in for UnityEngine.PlayerPrefs: keys kept in PlayerPrefs.json in Application.persistentDataPath, written on every change.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;
        static string file;

        static Dictionary<string, string> Prefs
        {
            get
            {
                var f = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                if (prefs == null || f != file)
                {
                    file = f;
                    prefs = File.Exists(f) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(f)) : new Dictionary<string, string>();
                }
                return prefs;
            }
        }

        static void Set(string key, string value) { Prefs[key] = value; Save(); }
        static string Get(string key) => Prefs.TryGetValue(key, out var v) ? v : null;

        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, value.ToString("R", CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Set(key, value);
        public static int GetInt(string key, int defaultValue = 0) => int.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Get(key) ?? defaultValue;
        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static void DeleteKey(string key) { Prefs.Remove(key); Save(); }
        public static void DeleteAll() { Prefs.Clear(); Save(); }
        public static void Save() => File.WriteAllText(Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"), JsonSerializer.Serialize(Prefs));
    }
}
