// Stand-in for the community script PlayerPrefsX (extra value kinds over UnityEngine.PlayerPrefs).
// Every value is stored through UnityEngine.PlayerPrefs under the given key, so it is kept and read back
// like any other PlayerPrefs value: strings and floats as they are, bools as the int 1/0,
// a DateTime as the string of its binary form, a string array as one length-prefixed string.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class PlayerPrefsX
{
    public static bool HasKey(string key)
    {
        return PlayerPrefs.HasKey(key);
    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

    public static string GetString(string key, string defaultValue)
    {
        return PlayerPrefs.GetString(key, defaultValue);
    }

    public static void SetFloat(string key, float value)
    {
        PlayerPrefs.SetFloat(key, value);
    }

    public static float GetFloat(string key)
    {
        return PlayerPrefs.GetFloat(key);
    }

    public static void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    // False when the key is absent.
    public static bool GetBool(string key)
    {
        return PlayerPrefs.GetInt(key, 0) == 1;
    }

    public static void SetDateTime(string key, DateTime value)
    {
        PlayerPrefs.SetString(key, value.ToBinary().ToString(CultureInfo.InvariantCulture));
    }

    // default(DateTime) when the key is absent or holds no date.
    public static DateTime GetDateTime(string key)
    {
        long binary;
        string text = PlayerPrefs.GetString(key, string.Empty);
        if (!long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out binary))
            return default(DateTime);
        return DateTime.FromBinary(binary);
    }

    // Stored as "<count>|<len>:<text><len>:<text>...", so any string (separators included) reads back whole;
    // a null element is written as length -1.
    public static void SetStringArray(string key, string[] values)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append(values.Length.ToString(CultureInfo.InvariantCulture)).Append('|');
        foreach (string s in values)
        {
            sb.Append((s == null ? -1 : s.Length).ToString(CultureInfo.InvariantCulture)).Append(':');
            if (s != null) sb.Append(s);
        }
        PlayerPrefs.SetString(key, sb.ToString());
    }

    // An empty array when the key is absent or its text is not a stored array.
    public static string[] GetStringArray(string key)
    {
        string text = PlayerPrefs.GetString(key, string.Empty);
        int bar = text.IndexOf('|');
        int count;
        if (bar < 0 || !int.TryParse(text.Substring(0, bar), NumberStyles.Integer, CultureInfo.InvariantCulture, out count) || count < 0)
            return new string[0];
        List<string> result = new List<string>(count);
        int pos = bar + 1;
        for (int i = 0; i < count; i++)
        {
            int colon = text.IndexOf(':', pos);
            int len;
            if (colon < 0 || !int.TryParse(text.Substring(pos, colon - pos), NumberStyles.Integer, CultureInfo.InvariantCulture, out len))
                return new string[0];
            pos = colon + 1;
            if (len < 0)
            {
                result.Add(null);
                continue;
            }
            if (pos + len > text.Length)
                return new string[0];
            result.Add(text.Substring(pos, len));
            pos += len;
        }
        return result.ToArray();
    }
}
