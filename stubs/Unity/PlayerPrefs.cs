// Stand-in for Unity's PlayerPrefs (UnityEngine): int, float and string values kept in one JSON file
// ({"key": ["i"|"f"|"s", "value"], ...}), read on first use and written on every change. The file is
// $GAME_PREFS_PATH, else <LocalApplicationData>/FightingGame/PlayerPrefs.txt.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine;

public static class PlayerPrefs
{
    static Dictionary<string, string[]> values;
    static string path;

    static Dictionary<string, string[]> Values()
    {
        if (values != null) return values;
        path = Environment.GetEnvironmentVariable("GAME_PREFS_PATH");
        if (string.IsNullOrEmpty(path))
            path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "FightingGame", "PlayerPrefs.txt");
        values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(path)) : new Dictionary<string, string[]>();
        return values;
    }

    static void Set(string key, string type, string value)
    {
        Values()[key] = new[] { type, value };
        Save();
    }

    /// <summary>The stored value if the key holds one of that type (as in Unity), else null.</summary>
    static string Get(string key, string type) => Values().TryGetValue(key, out var v) && v[0] == type ? v[1] : null;

    public static void SetInt(string key, int value) => Set(key, "i", value.ToString(CultureInfo.InvariantCulture));
    public static void SetFloat(string key, float value) => Set(key, "f", value.ToString("R", CultureInfo.InvariantCulture));
    public static void SetString(string key, string value) => Set(key, "s", value ?? "");
    public static int GetInt(string key, int defaultValue = 0) => Get(key, "i") is string s ? int.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
    public static float GetFloat(string key, float defaultValue = 0f) => Get(key, "f") is string s ? float.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
    public static string GetString(string key, string defaultValue = "") => Get(key, "s") ?? defaultValue;
    public static bool HasKey(string key) => Values().ContainsKey(key);
    public static void DeleteAll() { Values().Clear(); Save(); }

    public static void Save()
    {
        var all = Values();
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
        File.WriteAllText(path, JsonSerializer.Serialize(all));
    }

    /// <summary>Forgets the cache so the next use reads the file again (StandIn.Reset).</summary>
    internal static void Drop() => values = null;
}
