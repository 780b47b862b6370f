/*
 * Stores int and bool arrays in one PlayerPrefs string each, as comma-separated numbers (bools as
 * 1 and 0). A missing key or an empty string reads back as an empty array.
 */
using System;
using UnityEngine;

public static class PlayerPrefsArray
{
    public static void SetIntArray(string key, int[] values)
    {
        PlayerPrefs.SetString(key, string.Join(",", values ?? new int[0]));
    }

    public static int[] GetIntArray(string key)
    {
        string stored = PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key) : string.Empty;

        if (string.IsNullOrEmpty(stored))
        {
            return new int[0];
        }

        return Array.ConvertAll(stored.Split(','), int.Parse);
    }

    public static void SetBoolArray(string key, bool[] values)
    {
        SetIntArray(key, Array.ConvertAll(values ?? new bool[0], b => b ? 1 : 0));
    }

    public static bool[] GetBoolArray(string key)
    {
        return Array.ConvertAll(GetIntArray(key), i => i != 0);
    }
}
