/*
 * Wraps Unity's PlayerPrefs. Each setter writes and then calls PlayerPrefs.Save, and missing keys
 * read as 0, 0f or an empty string. Bools are stored as ints, and DateTime and TimeSpan values are
 * split across several int keys made by adding suffixes to the given key.
 */
using System;
using UnityEngine;

public static class GamePrefs
{
    public static string GetString(string key)
    {
        return PlayerPrefs.GetString(key);
    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key,value);
        PlayerPrefs.Save();
    }

    public static int GetInt(string key)
    {
        return PlayerPrefs.GetInt(key);
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        PlayerPrefs.Save();
    }

    public static bool GetBool(string key)
    {
        // Any nonzero stored int reads as true.
        return Convert.ToBoolean(PlayerPrefs.GetInt(key));
    }

    public static void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, Convert.ToInt32(value));
        PlayerPrefs.Save();
    }

    public static float GetFloat(string key)
    {
        return PlayerPrefs.GetFloat(key);
    }

    public static void SetFloat(string key, float value)
    {
        PlayerPrefs.SetFloat(key, value);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Writes six keys, such as "Last_y" and "Last_mth" for the key "Last". Fractions of a second
    /// are not stored.
    /// </summary>
    public static void SaveTimeToPrefs(string key, DateTime time)
    {
        PlayerPrefs.SetInt(key + "_y", time.Year);
        PlayerPrefs.SetInt(key + "_mth", time.Month);
        PlayerPrefs.SetInt(key + "_d", time.Day);
        PlayerPrefs.SetInt(key + "_h", time.Hour);
        PlayerPrefs.SetInt(key + "_m", time.Minute);
        PlayerPrefs.SetInt(key + "_s", time.Second);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Missing keys read as 0, and a DateTime with year, month or day 0 throws. Call this only for
    /// a key already written by SaveTimeToPrefs.
    /// </summary>
    public static DateTime GetDateTimeFromPrefs(string key)
    {
        int year = PlayerPrefs.GetInt(key + "_y");
        int month = PlayerPrefs.GetInt(key + "_mth");
        int day = PlayerPrefs.GetInt(key + "_d");
        int hour = PlayerPrefs.GetInt(key + "_h");
        int minute = PlayerPrefs.GetInt(key + "_m");
        int second = PlayerPrefs.GetInt(key + "_s");
        return new DateTime(year, month, day, hour, minute, second);
    }

    /// <summary>
    /// Writes the _m, _s and _ms keys that GetTimeSpanFromPrefs reads; minutes are whole minutes
    /// and may exceed 59.
    /// </summary>
    public static void SaveTimeSpanToPrefs(string key, TimeSpan time)
    {
        // For 1 h 5 min 7.250 s, TotalMinutes is about 65.12, so this saves 65, then 7 and 250.
        // These _m and _s keys are the same ones SaveTimeToPrefs writes for the same key.
        PlayerPrefs.SetInt(key + "_m", (int) time.TotalMinutes);
        PlayerPrefs.SetInt(key + "_s", time.Seconds);
        PlayerPrefs.SetInt(key + "_ms", time.Milliseconds);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The TimeSpan constructor carries minutes over 59 into hours, so 65, 7, 250 becomes
    /// 1:05:07.250. Missing keys give zero.
    /// </summary>
    public static TimeSpan GetTimeSpanFromPrefs(string key)
    {
        int minutes = PlayerPrefs.GetInt(key + "_m");
        int seconds = PlayerPrefs.GetInt(key + "_s");
        int miliseconds = PlayerPrefs.GetInt(key + "_ms");
        return new TimeSpan(0, 0, minutes, seconds, miliseconds);
    }

    /// <summary>
    /// Lets callers tell an unset key from one that holds a default value.
    /// </summary>
    public static bool HasKey(string key)
    {
        return PlayerPrefs.HasKey(key);
    }
}
