// Stand-in for Unity's engine: UnityEngine.PlayerPrefs - int, float and string values by key, kept in the file
// playerprefs.txt under Application.persistentDataPath (written by Save, and when the player quits).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> s_Values;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

        static Dictionary<string, object> Values
        {
            get
            {
                if (s_Values != null) return s_Values;
                s_Values = new Dictionary<string, object>();
                if (!File.Exists(FilePath)) return s_Values;
                foreach (var line in File.ReadAllLines(FilePath))
                {
                    string[] p = line.Split('\t');
                    if (p.Length != 3) continue;
                    string key = Uri.UnescapeDataString(p[1]), v = Uri.UnescapeDataString(p[2]);
                    if (p[0] == "i") s_Values[key] = int.Parse(v, CultureInfo.InvariantCulture);
                    else if (p[0] == "f") s_Values[key] = float.Parse(v, CultureInfo.InvariantCulture);
                    else s_Values[key] = v;
                }
                return s_Values;
            }
        }

        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value ?? ""; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { object v; return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); }

        public static void Save()
        {
            if (s_Values == null) return;
            var sb = new StringBuilder();
            foreach (var p in s_Values)
            {
                string t = p.Value is int ? "i" : (p.Value is float ? "f" : "s");
                string v = p.Value is float ? ((float)p.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(p.Value, CultureInfo.InvariantCulture);
                sb.Append(t).Append('\t').Append(Uri.EscapeDataString(p.Key)).Append('\t').Append(Uri.EscapeDataString(v)).Append('\n');
            }
            File.WriteAllText(FilePath, sb.ToString());
        }
    }
}
