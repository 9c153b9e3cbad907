/*
 * Names pref keys as constants and wraps PlayerPrefs integer access; getIntVal gives defaultVal
 * for a missing key.
 */
using UnityEngine;

public class PlayerPrefManager
{
    public const string totalScore = "totalScore";
    public const string levelsUnlocked = "levelsUnlocked";
    public const string Last_UserName = "Last_UserName";
    public const string levels_Wa_Unlocked = "levels_Wa_Unlocked";

    public static int getIntVal(string key, int defaultVal)
    {
        return PlayerPrefs.GetInt(key, defaultVal);
    }

    public static void setIntVal(string key, int val)
    {
        PlayerPrefs.SetInt(key, val);
    }
}
