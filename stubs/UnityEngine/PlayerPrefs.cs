// Stand-in for Unity's PlayerPrefs, kept in memory.
using System.Collections.Generic;

namespace UnityEngine;

public static class PlayerPrefs
{
    static Dictionary<string, object> prefs = new Dictionary<string, object>();

    static T Get<T>(string key, T defaultValue)
    {
        return prefs.TryGetValue(key, out object v) && v is T t ? t : defaultValue;
    }

    public static void SetString(string key, string value) => prefs[key] = value;
    public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
    public static void SetInt(string key, int value) => prefs[key] = value;
    public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
    public static void SetFloat(string key, float value) => prefs[key] = value;
    public static float GetFloat(string key, float defaultValue = 0f) => Get(key, defaultValue);
    public static void DeleteKey(string key) => prefs.Remove(key);
}
