/*
 * Holds player state in static fields that start over on each run. Sound, music and sensitivity
 * are instead read from PlayerPrefs on every get, and every set saves to PlayerPrefs at once.
 */
using UnityEngine;

/// <summary>
/// 玩家设置和登录信息; 声音, 音乐和灵敏度存在 PlayerPrefs.
/// </summary>
public class PlayerSetting
{
    public static string UserKey = string.Empty;
    public static int ServerTime;
    public static bool IsGuide;
    public static bool IsGetDaylyPrize;
    public static string Version = "1.0.0";
    public static string GameID = string.Empty;
    public static bool isItemGuide;

    public static bool IsSound
    {
        get { return PlayerPrefs.GetInt("IsSound", 1) == 1; }
        set { PlayerPrefs.SetInt("IsSound", value ? 1 : 0); PlayerPrefs.Save(); }
    }

    public static bool IsMusic
    {
        get { return PlayerPrefs.GetInt("IsMusic", 1) == 1; }
        set { PlayerPrefs.SetInt("IsMusic", value ? 1 : 0); PlayerPrefs.Save(); }
    }

    public static float Sensitivity
    {
        // The value is stored as an invariant-culture string, so "1.5" parses the same under any
        // locale; a missing key gives 1.
        get { return float.Parse(PlayerPrefs.GetString("Sensitivity", "1"), System.Globalization.CultureInfo.InvariantCulture); }
        set { PlayerPrefs.SetString("Sensitivity", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); PlayerPrefs.Save(); }
    }
}
