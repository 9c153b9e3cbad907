/*
 * ShowMenu sums the saved star digits of every world and stores how many worlds that total
 * unlocks. It then fires WorldUnlockSetupEvent and has each world tile show its stars, while
 * ShowLevels opens the level selection pages instead. Callers reach it through Obj, which is set
 * in Awake.
 */
using UnityEngine;

public class BS_Menu : MonoBehaviour
{
    public static BS_Menu Obj;
    public static bool isNextLevelClicked;
    public static bool directClick;
    public static int AllStarCount;
    /// <summary>The stars needed to unlock each world.</summary>
    public static int[] unlockWorld = new int[] { 0, 30, 60 };

    public delegate void WorldSetup();
    public static event WorldSetup WorldUnlockSetupEvent;

    public GameObject All_Levels;
    public int[] TotalaStarCount = new int[3];
    public selectingWorld[] worlds;

    void Awake()
    {
        Obj = this;
    }

    public void ShowMenu()
    {
        AllStarCount = 0;
        int worldsUnlocked = 1;
        // One slot per world key; a saved string "3210" adds 3 + 2 + 1 + 0 = 6.
        for (int i = 0; i < StoreManager.LevelStarsData.Length; i++)
        {
            TotalaStarCount[i] = 0;
            foreach (char star in PlayerPrefs.GetString(StoreManager.LevelStarsData[i]))
            {
                TotalaStarCount[i] += star - '0';
            }
            AllStarCount += TotalaStarCount[i];
        }
        // The thresholds ascend, so the last one reached wins: 45 stars passes 0 and 30 but not
        // 60, giving 2 worlds.
        for (int i = 0; i < unlockWorld.Length; i++)
        {
            if (AllStarCount >= unlockWorld[i])
            {
                worldsUnlocked = i + 1;
            }
        }
        PlayerPrefManager.setIntVal(PlayerPrefManager.levels_Wa_Unlocked, worldsUnlocked);
        if (WorldUnlockSetupEvent != null)
        {
            WorldUnlockSetupEvent();
        }
        foreach (selectingWorld world in worlds)
        {
            world.ShowStarsCount();
        }
    }

    public void ShowLevels()
    {
        LevelSelection.obj.Open();
        LevelSelection_BikeMaster.Instance.Open();
    }
}
