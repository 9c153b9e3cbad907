/*
 * Game-level tests. They cover building a level with its sky and weather, the finish trigger in
 * the game and in the editor, and the complete, fail and Levelfail pages. GameLevel builds the
 * shared setup: a store, an inactive complete page wired to a GameController, and static state set
 * to world 1, level index 0 and 3 stars. Progress is checked through PlayerPrefs. Per world,
 * LevelsData holds an int and LevelStarsData holds a string with one star digit per level. World 1
 * uses index 0 of both arrays.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    LevelComplte_BikeMaster GameLevel()
    {
        Add<StoreManager>("Store");
        LevelComplte_BikeMaster page = CompletePage();
        Add<GameController>("GameController", g => g.lvlCompleteScriptRef = page);
        SelectWorld_BM.selectedWorld = 1;
        LevelsManager.levelToLoad = 0;
        LevelComplte_BikeMaster.StarCount = 3;
        return page;
    }

    [Fact]
    public void LevelsManagerBuildsTheLevelItsSkyBackgroundAndWeather()
    {
        SmoothFollowCs follow = Add<SmoothFollowCs>("Camera", c => { c.RainParticles = Obj("Rain"); c.SnowParticles = Obj("Snow"); });
        Material[] skies = { new Material(), new Material(), new Material(), new Material() };
        // The sky comes from skies[level / 10], so level 12 uses skies[1] and level 2 uses
        // skies[0]. Snow is set to the opposite of the expected result before each load. The
        // assertions then show that the manager itself switches snow on only for level 2 and turns
        // rain off.
        foreach (int level in new[] { 12, 2 })
        {
            follow.SnowParticles.SetActive(level != 2);
            LevelsManager.levelToLoad = level;
            Add<LevelsManager>("Levels", l => { l.WorldSky = skies; l.Levels_Bg = Objs(1, "Bg"); l.MainLevels = Objs(40, "Level"); });
            Engine.Frame();
            Assert.NotNull(GameObject.Find("Level" + level + "(Clone)"));
            Assert.NotNull(GameObject.Find("Bg0(Clone)"));
            Assert.Same(skies[level / 10], RenderSettings.skybox);
            Assert.False(follow.RainParticles.activeSelf);
            Assert.Equal(level == 2, follow.SnowParticles.activeSelf);
        }
    }

    [Fact]
    public void FinishLineCompletesTheLevelOnceForTheBikeBodyOnly()
    {
        LevelComplte_BikeMaster page = GameLevel();
        GameObject finish = Add<LevelFinishTrigger>("Finish").gameObject;

        // A collider on an object named Wheel does not open the page. Only the object named
        // BikeCollisionBody does.
        finish.SendMessage("OnTriggerEnter2D", Obj("Wheel").AddComponent<Collider2D>());
        Assert.False(page.gameObject.activeSelf);
        Collider2D body = Obj("BikeCollisionBody").AddComponent<Collider2D>();
        finish.SendMessage("OnTriggerEnter2D", body);
        // The second hit checks that completion runs once: the coin total stays 1000 and not 2000.
        finish.SendMessage("OnTriggerEnter2D", body);
        Assert.True(page.gameObject.activeSelf);
        Assert.True(GameController.isLevelCompleted);
        Assert.Equal(1000, PlayerPrefs.GetInt("TotalCoins"));
        // The star string has forty characters, and the one for level index 0 holds StarCount 3.
        Assert.Equal("3" + new string('0', 39), PlayerPrefs.GetString(StoreManager.LevelStarsData[0]));
        Engine.Frame();
        // The LevelsData value for world 1 becomes 2 only after a further frame.
        Assert.Equal(2, PlayerPrefs.GetInt(StoreManager.LevelsData[0]));
    }

    [Fact]
    public void FinishLineInTheEditorAdvancesTheTutorialOrCompletes()
    {
        EditorScene();
        LevelFinishTrigger finish = Add<LevelFinishTrigger>("Finish", f => f.isEditor = true);
        Tutorialhelp help = Add<Tutorialhelp>("Help", h => h.helpSteps = Objs(2, "Step"));
        Tutorialhelp.HelpMode = true;
        Tutorialhelp.Helpcount = 0;
        Collider2D body = Obj("BikeCollisionBody").AddComponent<Collider2D>();

        // While HelpMode is on, a finish hit moves Helpcount from 0 to 1, shows step 1 and hides
        // step 0, and leaves the level not completed. Once HelpMode is off, the same hit completes
        // the level.
        finish.gameObject.SendMessage("OnTriggerEnter2D", body);
        Assert.Equal(1, Tutorialhelp.Helpcount);
        Assert.True(help.helpSteps[1].activeSelf);
        Assert.False(help.helpSteps[0].activeSelf);
        Assert.False(LevelEditorController.isLevelCompleted);

        Tutorialhelp.HelpMode = false;
        finish.gameObject.SendMessage("OnTriggerEnter2D", body);
        Assert.True(LevelEditorController.isLevelCompleted);
    }

    [Fact]
    public void LevelCompleteKeepsTheBestStarsStopsAtTheLastLevelAndShowsButtonsOverTime()
    {
        LevelComplte_BikeMaster page = GameLevel();
        // World 2 maps to index 1. Level index 39 is the fortieth and last character of the star
        // string, which gets the new count 2. The preset LevelsData value of 40 is left unchanged.
        SelectWorld_BM.selectedWorld = 2;
        LevelsManager.levelToLoad = 39;
        PlayerPrefs.SetInt(StoreManager.LevelsData[1], 40);
        LevelComplte_BikeMaster.StarCount = 2;
        page.Open();
        Engine.Frame();

        Assert.Equal(40, PlayerPrefs.GetInt(StoreManager.LevelsData[1]));
        Assert.Equal(new string('0', 39) + "2", PlayerPrefs.GetString(StoreManager.LevelStarsData[1]));
        Assert.True(page.Lv_stars[1].activeSelf);
        Assert.False(page.Lv_stars[2].activeSelf);
        Assert.False(page.HomeBtn.activeSelf);
        // The buttons appear over time: home and retry by 1 second, and next only after a further
        // 0.8 seconds, 1.8 seconds in all.
        Engine.Run(1f);
        Assert.True(page.HomeBtn.activeSelf);
        Assert.True(page.RetryBtn.activeSelf);
        Assert.False(page.NextBtn.activeSelf);
        Engine.Run(0.8f);
        Assert.True(page.NextBtn.activeSelf);

        // A lower count of 1 leaves the stored "2" in place but shows just one star. Going back to
        // 2 shows the second star again.
        LevelComplte_BikeMaster.StarCount = 1;
        page.ShowStarsData();
        Assert.EndsWith("2", PlayerPrefs.GetString(StoreManager.LevelStarsData[1]));
        Assert.True(page.Lv_stars[0].activeSelf);
        Assert.False(page.Lv_stars[1].activeSelf);
        LevelComplte_BikeMaster.StarCount = 2;
        page.ShowStarsData();
        Assert.True(page.Lv_stars[1].activeSelf);
    }

    [Fact]
    public void LevelCompleteButtonsReplayGoHomeOrRetryInTheEditor()
    {
        Engine.Reset("InGameNew");
        LevelComplte_BikeMaster page = GameLevel();
        page.Open();
        // After the reload frame the old page has been destroyed, which Unity's bool conversion on
        // UnityEngine.Object reports as false.
        page.Replay();
        Assert.False(page.gameObject.activeSelf);
        LoadsNextFrame("InGameNew");
        Assert.False(page);

        page = GameLevel();
        // With Gamestatus set to "Paused", backClose reloads the game scene. GoHome clears
        // totalFails and loads MainMenu.
        GameController.Instance.Gamestatus = "Paused";
        page.backClose();
        LoadsNextFrame("InGameNew");
        GameController.totalFails = 2;
        page.GoHome();
        LoadsNextFrame("MainMenu");
        Assert.Equal(0, GameController.totalFails);

        EditorScene();
        editor.lvlCompleteScriptRef.Open();
        LevelEditorController.isLevelCompleted = true;
        // In the editor, retry clears the completed flag, shows the edit objects again, hides the
        // test-ride objects and closes the page.
        editor.lvlCompleteScriptRef.RetryLevelEditor();
        Assert.False(LevelEditorController.isLevelCompleted);
        Assert.True(MainView.mee.editObjects.activeSelf);
        Assert.False(MainView.mee.testRideObjects.activeSelf);
        Assert.False(editor.lvlCompleteScriptRef.gameObject.activeSelf);
    }

    [Fact]
    public void LevelFailPageShowsAMessagePlaysTheFailSoundAndReplays()
    {
        Engine.Reset("InGameNew");
        Audiomanger audio = Add<Audiomanger>("Audio", a => { a.gameObject.AddComponent<AudioSource>(); a.levelFailClip = new AudioClip(); });
        LevelFail_BikeMaster fail = Add<LevelFail_BikeMaster>("LevelFail", f => f.textToShow = Obj("Message").AddComponent<Text>(), false);
        fail.Open();
        // The message is picked from a set of four, so the test accepts any of them. The
        // AudioSource's played list records the fail clip first.
        Assert.Contains(fail.textToShow.text, new[] { "Try  again now!", "You Failed!", "Track Crash!", "Bike Busted!" });
        Assert.Same(audio.levelFailClip, audio.GetComponent<AudioSource>().played[0]);

        fail.Replay();
        Assert.False(fail.gameObject.activeSelf);
        LoadsNextFrame("InGameNew");
        GameController.totalFails = 3;
        fail.GoHome();
        LoadsNextFrame("MainMenu");
        Assert.Equal(0, GameController.totalFails);
    }

    [Fact]
    public void LevelfailButtonsAreHitByRaycastAndTheUnlockOfferAlternatesWithoutBuying()
    {
        Engine.Reset("InGameNew");
        GameController game = Add<GameController>("GameController");
        Add<BackNavController>("BackNav");
        Camera camera = Obj("Camera").AddComponent<Camera>();
        GameObject home = Obj("Home");
        home.transform.position = new Vector3(100, 100, 0);
        home.transform.localScale = new Vector3(50, 50, 1);
        home.AddComponent<Collider>();
        Levelfail page = Add<Levelfail>("Levelfail", l =>
        {
            l.Bg = Obj("Bg");
            l.Home = home;
            l.Replay = Obj("Levelreplay");
            l.pauseBtn = Obj("PauseBtn");
            l.targetCamera = camera;
            l.levelFail_BMRef = Add<LevelFail_BikeMaster>("LevelFail", f => f.textToShow = Obj("Message").AddComponent<Text>(), false);
            l.UnLockAllLevelsAndBikesPage = Obj("UnlockOffer");
            l.UnlockAllBikesText = Obj("OfferText").AddComponent<Text>();
        });
        // Creating the page alone sets the game status to "Levelfail" and hides the pause button.
        // The background shows only after 0.5 seconds.
        Assert.Equal("Levelfail", game.Gamestatus);
        Assert.False(page.pauseBtn.activeSelf);
        Assert.False(page.Bg.activeSelf);
        Engine.Run(0.5f);
        Assert.True(page.Bg.activeSelf);
        Assert.False(page.UnLockAllLevelsAndBikesPage.activeSelf);

        // Each call flips the offer text, starting from levels: levels, bikes, levels. The
        // purchase call hides the offer and records no Android call.
        foreach (string offer in new[] { "Unlock All Levels", "Unlock All Bikes", "Unlock All Levels" })
        {
            page.ShowUnlockAllLevels();
            Assert.Equal(offer, page.UnlockAllBikesText.text);
        }
        page.PurchaseAllLeveslAndBike();
        Assert.False(page.UnLockAllLevelsAndBikesPage.activeSelf);
        Assert.Empty(Engine.AndroidCalls);

        // The point (10, 10) lies far from the Home collider at (100, 100), scaled 50, so the
        // scene stays InGameNew. After the direct GoHome and RestartGame calls, the point (110,
        // 90) lies near the Home collider, and MainMenu is the loaded scene afterwards.
        Engine.Click(10, 10);
        Assert.Equal("InGameNew", Application.loadedLevelName);
        page.GoHome();
        page.RestartGame();
        Engine.Click(110, 90);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }
}
