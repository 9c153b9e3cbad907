/*
 * Main-menu tests built on MenuScene. They cover which page opens first after a level or the
 * editor asks for one, world tiles with star totals and locks, level selection and its buttons,
 * the upgrade page, and Escape back-navigation. Unlocks come from PlayerPrefs. The number of
 * 3-star levels in world 1's star string unlocks world 2, and the LevelsData value for a world
 * sets its highest selectable level. MenuScene is called again within a test to simulate reloading
 * the menu after a scene change.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MenuSceneOpensTheMenuOrThePageNextLevelAndContinueUserLevelAskFor()
    {
        MenuScene();
        Assert.False(menuController.LoadingObj.activeSelf);
        Assert.True(menu.gameObject.activeSelf);
        Assert.False(levelSelection.gameObject.activeSelf);

        // NextLevel on a complete page makes the next menu build open level selection instead of
        // the menu. startwithPage reads 0 afterwards.
        CompletePage().NextLevel();
        LoadsNextFrame("MainMenu");
        MenuScene();
        Assert.True(levelSelection.gameObject.activeSelf);
        Assert.False(menu.gameObject.activeSelf);
        Assert.Equal(0, AllMenuController_BikeMaster.startwithPage);

        // Continue_UserLevel followed by a frame makes the next menu build open the user levels
        // page instead.
        Add<LevelEditorController>("Editor").Continue_UserLevel();
        Engine.Frame();
        MenuScene();
        Assert.True(menuController.userLevelsPage.activeSelf);
        Assert.False(levelSelection.gameObject.activeSelf);
    }

    /// <summary>
    /// A full click is a mouse-down then a mouse-up, followed by 0.3 seconds so any timed page
    /// change can finish.
    /// </summary>
    void ClickTile(int i)
    {
        tiles[i].gameObject.SendMessage("OnMouseDown");
        tiles[i].gameObject.SendMessage("OnMouseUp");
        Engine.Run(0.3f);
    }

    [Fact]
    public void WorldTilesShowStarsFollowUnlocksAndOpenTheClickedWorld()
    {
        SelectWorld_BM.selectedWorld = 1;
        MenuScene();
        // With no stars, world 1 shows 0/45 and world 2 shows its 30-star unlock message. World 3
        // stays locked with its lock child visible, and clicking it leaves the selected world at
        // 1.
        Assert.Equal("0/45", tiles[0].Star_text.text);
        Assert.Equal("Unlock with \n30 Stars", tiles[1].Star_text.text);
        Assert.True(tiles[2].isLocked);
        Assert.True(tiles[2].transform.Find("Lock_N_Unlock").gameObject.activeSelf);
        ClickTile(2);
        Assert.False(levelSelection.gameObject.activeSelf);
        Assert.Equal(1, SelectWorld_BM.selectedWorld);

        // Ten levels at 3 stars make 30, which shows as 30/45 and unlocks world 2, hiding its
        // lock.
        PlayerPrefs.SetString(StoreManager.LevelStarsData[0], new string('3', 10) + new string('0', 30));
        levelSelection.OpenMenu();
        Assert.Equal("30/45", tiles[0].Star_text.text);
        Assert.Equal("0/45", tiles[1].Star_text.text);
        Assert.False(tiles[1].transform.Find("Lock_N_Unlock").gameObject.activeSelf);
        ClickTile(1);
        Assert.Equal(2, SelectWorld_BM.selectedWorld);
        Assert.True(levelSelection.gameObject.activeSelf);

        worldPage.OpenLevelSelection(3);
        Assert.Equal(3, SelectWorld_BM.selectedWorld);
        Assert.False(worldPage.gameObject.activeSelf);
    }

    [Fact]
    public void LevelSelectionOpensTheWorldsHighestUnlockedLevelWithItsButtons()
    {
        MenuScene();
        // A LevelsData value of 4 for world 2 makes SelectedLevel 4. It also shows the unlock-all
        // offer and applies texture index 1, which is world 2's. Button labels are one-based, so
        // button 4 shows "5". Button 3 has isLock 0, button 4 has isLock 1 and uses sprite 4.
        PlayerPrefs.SetInt(StoreManager.LevelsData[1], 4);
        levelSelection.OpenLevelSelection(2);
        Assert.Equal(2, SelectWorld_BM.selectedWorld);
        BS_Menu.Obj.ShowLevels();

        Assert.Equal(4, LevelSelection_BikeMaster.SelectedLevel);
        Assert.True(levelSelection.UnlockAllLevelsObj.activeSelf);
        Assert.Same(BS_Menu.Obj.All_Levels.GetComponent<changeTexture>().worldTextures[1], BS_Menu.Obj.All_Levels.GetComponent<Renderer>().material.mainTexture);
        Assert.Contains("_LevelSelection", BackNavController.pageNavigationStr);
        Assert.Equal("5", buttons.lvlButtons[4].lvlNumber.text);
        Assert.Equal(0, buttons.lvlButtons[3].isLock);
        Assert.Equal(1, buttons.lvlButtons[4].isLock);
        Assert.Same(buttons._sprits[4], buttons.lvlButtons[4].skin.sprite);

        // The upgrade page only opens for a level no higher than the unlocked one: 5 is refused
        // and 4 is accepted.
        LevelSelection_BikeMaster.SelectedLevel = 5;
        levels.OpenUpgrade();
        Assert.False(upgrade.gameObject.activeSelf);
        LevelSelection_BikeMaster.SelectedLevel = 4;
        levels.OpenUpgrade();
        Assert.True(upgrade.gameObject.activeSelf);
        Assert.False(levelSelection.gameObject.activeSelf);

        // With a value of 20 for world 1, the unlock-all offer is hidden when level selection is
        // reopened.
        PlayerPrefs.SetInt(StoreManager.LevelsData[0], 20);
        levelSelection.Open();
        Assert.False(levelSelection.UnlockAllLevelsObj.activeSelf);
    }

    [Fact]
    public void UpgradePageSwapsSetsLocksItemsAndGoesToTheLevel()
    {
        MenuScene();
        BS_Menu.Obj.ShowLevels();
        levels.OpenUpgrade();
        Assert.False(upgrade.set1.activeSelf);
        Assert.True(upgrade.set2.activeSelf);

        Collider locked = Obj("Bike").AddComponent<Collider>();
        // A shownItem of 1 disables the tapped collider, while a shownItem of 0 leaves it enabled.
        upgrade.upgradeCtrScriptRef.shownItem = 1;
        upgrade.GotoLevel(locked.gameObject);
        Assert.False(locked.enabled);
        Collider free = Obj("Bike").AddComponent<Collider>();
        upgrade.upgradeCtrScriptRef.shownItem = 0;
        upgrade.GotoLevel(free.gameObject);
        Assert.True(free.enabled);

        // The upgrade effect shows at once and is hidden again within 1.1 seconds.
        upgrade.SetBikesRotation();
        Assert.True(upgrade.bikeUpgradeEffect.activeSelf);
        Engine.Run(1.1f);
        Assert.False(upgrade.bikeUpgradeEffect.activeSelf);

        upgrade.OpenLvlSelection();
        Assert.True(upgrade.set1.activeSelf);
        Assert.True(levelSelection.gameObject.activeSelf);

        // The level to load is one less than SelectedLevel, so 1 becomes index 0. The loading
        // object shows, and the game scene loads on the next frame.
        LevelSelection_BikeMaster.SelectedLevel = 1;
        levels.OpenUpgrade();
        upgrade.GotoLvlFromWC();
        Assert.Equal(0, LevelsManager.levelToLoad);
        Assert.True(menuController.LoadingObj.activeSelf);
        LoadsNextFrame("InGameNew");
    }

    [Fact]
    public void BackKeyClosesTheLastOpenPage()
    {
        MenuScene();
        BS_Menu.Obj.ShowLevels();
        levels.OpenUpgrade();

        // Each Escape closes the newest page and reopens the one beneath it. Once back at the
        // menu, the navigation string is empty.
        Engine.PressKey(KeyCode.Escape);
        Assert.False(upgrade.gameObject.activeSelf);
        Assert.True(levelSelection.gameObject.activeSelf);

        Engine.PressKey(KeyCode.Escape);
        Assert.False(levelSelection.gameObject.activeSelf);
        Assert.True(menu.gameObject.activeSelf);
        Assert.Equal("", BackNavController.pageNavigationStr);
    }
}
