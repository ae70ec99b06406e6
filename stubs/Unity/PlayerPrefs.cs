// Stand-in for Unity's PlayerPrefs (UnityEngine): int, float and string values kept in one text file
// (a line "key<TAB>type<TAB>value" each, tabs, newlines and backslashes escaped), read on first use and
// written on every change. The file is $GAME_PREFS_PATH, else
// <LocalApplicationData>/FightingGame/PlayerPrefs.txt.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, (char type, string value)> values;
        static string path;

        static Dictionary<string, (char type, string value)> Values()
        {
            if (values != null) return values;
            path = Environment.GetEnvironmentVariable("GAME_PREFS_PATH");
            if (string.IsNullOrEmpty(path))
                path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "FightingGame", "PlayerPrefs.txt");
            values = new Dictionary<string, (char, string)>();
            if (File.Exists(path))
                foreach (var line in File.ReadAllLines(path))
                {
                    var parts = line.Split('\t');
                    if (parts.Length == 3 && parts[1].Length == 1) values[Unescape(parts[0])] = (parts[1][0], Unescape(parts[2]));
                }
            return values;
        }

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }

        static void Set(string key, char type, string value)
        {
            Values()[key] = (type, value);
            Save();
        }

        static string Get(string key, char type) => Values().TryGetValue(key, out var v) && v.type == type ? v.value : null;

        public static void SetInt(string key, int value) => Set(key, 'i', value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Set(key, 's', value ?? "");
        public static int GetInt(string key, int defaultValue = 0) => Get(key, 'i') is string s ? int.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Get(key, 'f') is string s ? float.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Get(key, 's') ?? defaultValue;
        public static bool HasKey(string key) => Values().ContainsKey(key);
        public static void DeleteKey(string key) { if (Values().Remove(key)) Save(); }
        public static void DeleteAll() { Values().Clear(); Save(); }

        public static void Save()
        {
            var all = Values();
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllLines(path, all.Select(p => Escape(p.Key) + "\t" + p.Value.type + "\t" + Escape(p.Value.value)));
        }

        /// <summary>Forgets the cache so the next use reads the file again (StandIn.Reset).</summary>
        internal static void Drop() => values = null;
    }
}
