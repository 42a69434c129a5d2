using UnityEngine;

/// <summary>
/// Int preferences kept plainly through PlayerPrefs under the key given.
/// </summary>
public static class SimpleCrypt
{
    public static int GetInt(string key)
    {
        return GetInt(key, 0);
    }

    public static int GetInt(string key, int defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }
}
