/*
 * PlayerPrefs with a default for every read, plus bools, stored as the ints 1 and 0.
 */
using UnityEngine;

/// <summary>
/// Every getter checks HasKey before reading, so the default comes back only for an absent key; a
/// stored 0, 0f or empty string is returned as stored. Setters pass straight through to
/// PlayerPrefs.
/// </summary>
public static class PlayerPrefsPlus
{
    public static int GetInt(string key, int defaultValue = 0)
    {
        return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) : defaultValue;
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static float GetFloat(string key, float defaultValue = 0f)
    {
        return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetFloat(key) : defaultValue;
    }

    public static void SetFloat(string key, float value)
    {
        PlayerPrefs.SetFloat(key, value);
    }

    public static string GetString(string key, string defaultValue = "")
    {
        return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key) : defaultValue;
    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

    public static bool GetBool(string key, bool defaultValue = false)
    {
        // Any nonzero int reads as true, so a key set through SetInt to 5 comes back true from
        // GetBool.
        return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) != 0 : defaultValue;
    }

    public static void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }
}
