using UnityEngine;

public class StoreManager : MonoBehaviour
{
    /// <summary>Pref keys, one a world: the number of levels unlocked.</summary>
    public static string[] LevelsData = new string[] { "LevelsUnlocked_W1", "LevelsUnlocked_W2", "LevelsUnlocked_W3" };
    /// <summary>Pref keys, one a world: a digit of stars for each level.</summary>
    public static string[] LevelStarsData = new string[] { "LevelStars_W1", "LevelStars_W2", "LevelStars_W3" };
    const string CoinsKey = "TotalCoins";
    const int MaxLevelNo = 40;

    void Awake()
    {
        for (int i = 0; i < LevelsData.Length; i++)
        {
            if (!PlayerPrefs.HasKey(LevelsData[i]))
            {
                PlayerPrefs.SetInt(LevelsData[i], 1);
            }
            if (!PlayerPrefs.HasKey(LevelStarsData[i]))
            {
                PlayerPrefs.SetString(LevelStarsData[i], new string('0', MaxLevelNo));
            }
        }
    }

    public static void AddCoins(int coins, bool showEffect)
    {
        PlayerPrefs.SetInt(CoinsKey, PlayerPrefs.GetInt(CoinsKey) + coins);
    }
}
