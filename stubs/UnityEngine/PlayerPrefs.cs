// Stand-in for the Unity engine: PlayerPrefs, kept in a text file that the host names (KEY<TAB>type<TAB>VALUE a line).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> s_Prefs = new Dictionary<string, object>();
        static string s_File;

        public static int GetInt(string key, int defaultValue = 0) => s_Prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => s_Prefs.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => s_Prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => Put(key, value);
        public static void SetFloat(string key, float value) => Put(key, value);
        public static void SetString(string key, string value) => Put(key, value ?? "");
        public static bool HasKey(string key) => s_Prefs.ContainsKey(key);
        public static void DeleteAll() { s_Prefs.Clear(); Save(); }

        public static void Save()
        {
            if (s_File == null) return;
            File.WriteAllLines(s_File, s_Prefs.OrderBy(p => p.Key, System.StringComparer.Ordinal).Select(p => p.Key + "\t" + p.Value switch
            {
                int i => "int\t" + i.ToString(CultureInfo.InvariantCulture),
                float f => "float\t" + f.ToString("R", CultureInfo.InvariantCulture),
                _ => "string\t" + p.Value,
            }));
        }

        // Host side: loads the file if present; every change is written back to it.
        public static void UseFile(string path)
        {
            s_Prefs.Clear();
            s_File = path;
            if (!File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
            {
                var p = line.Split('\t', 3);
                if (p.Length < 3) continue;
                s_Prefs[p[0]] = p[1] switch
                {
                    "int" => int.Parse(p[2], CultureInfo.InvariantCulture),
                    "float" => float.Parse(p[2], CultureInfo.InvariantCulture),
                    _ => (object)p[2],
                };
            }
        }

        internal static void Close() { s_Prefs.Clear(); s_File = null; }

        /// <summary>
        /// Every set writes the whole file at once, while Unity keeps changes in memory until Save
        /// is called or the application quits.
        /// </summary>
        static void Put(string key, object value) { s_Prefs[key] = value; Save(); }
    }
}
