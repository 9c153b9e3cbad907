using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void LevelCompleteUnlocksNextLevelStoresStarsAndAddsCoins()
    {
        Add<StoreManager>("Store");
        LevelComplte_BikeMaster page = CompletePage();
        Add<GameController>("GameController", g => g.lvlCompleteScriptRef = page);
        SelectWorld_BM.selectedWorld = 1;
        LevelsManager.levelToLoad = 0;
        LevelComplte_BikeMaster.StarCount = 3;

        GameController.NotifyLevelComplete(Vector3.zero);
        Engine.Frame();

        Assert.Equal(2, PlayerPrefs.GetInt(StoreManager.LevelsData[0]));
        Assert.Equal("3" + new string('0', 39), PlayerPrefs.GetString(StoreManager.LevelStarsData[0]));
        Assert.Equal(1000, PlayerPrefs.GetInt("TotalCoins"));
    }
}
