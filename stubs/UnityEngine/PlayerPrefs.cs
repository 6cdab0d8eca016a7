// Stand-in for the Unity engine (UnityEngine): PlayerPrefs, kept in the file PlayerPrefs.txt of Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>Each change is written at once; a line is "i|s TAB key TAB value", key and value URL-escaped.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> s_values = new Dictionary<string, object>();

        static string FilePath { get { return Application.persistentDataPath == string.Empty ? null : Application.persistentDataPath + "/PlayerPrefs.txt"; } }

        internal static void Load()
        {
            s_values.Clear();
            string path = FilePath;
            if (path == null || !File.Exists(path)) { return; }
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3) { continue; }
                string key = Uri.UnescapeDataString(parts[1]), value = Uri.UnescapeDataString(parts[2]);
                int n;
                if (parts[0] == "i" && int.TryParse(value, out n)) { s_values[key] = n; }
                else if (parts[0] == "s") { s_values[key] = value; }
            }
        }

        /// <summary>
        /// Unity's Set calls do not write to disk until Save runs or the application quits, but
        /// here SetInt, SetString and DeleteKey each call this method. It rewrites the whole file
        /// with one line per key, and writes nothing while persistentDataPath is empty.
        /// </summary>
        public static void Save()
        {
            string path = FilePath;
            if (path == null) { return; }
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> kv in s_values)
            {
                sb.Append(kv.Value is int ? "i" : "s").Append('\t').Append(Uri.EscapeDataString(kv.Key)).Append('\t').Append(Uri.EscapeDataString(kv.Value.ToString())).Append('\n');
            }
            File.WriteAllText(path, sb.ToString());
        }

        public static bool HasKey(string key) { return s_values.ContainsKey(key); }
        public static void DeleteKey(string key) { if (s_values.Remove(key)) { Save(); } }
        public static void SetInt(string key, int value) { s_values[key] = value; Save(); }
        public static void SetString(string key, string value) { s_values[key] = value ?? string.Empty; Save(); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { object v; return s_values.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
        public static string GetString(string key) { return GetString(key, string.Empty); }
        public static string GetString(string key, string defaultValue) { object v; return s_values.TryGetValue(key, out v) && v is string s ? s : defaultValue; }
    }
}
