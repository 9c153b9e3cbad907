/*
 * Exercises the level editor's complete and fail handling, the LevelParser reading of levels from
 * PlayerPrefs or a test HTTP server, publishing, the daily-challenge timer and the version fetch.
 * Put stores bodies on the server at ServerUrl, and FreeUrl stands for an address where the tests
 * expect requests to fail. Engine.Reset picks the scene name before EditorScene builds the editor,
 * and several checks only hold after Engine.Frame or Engine.Run lets coroutines and downloads
 * finish.
 */
using System.Net.Http;
using UnityEngine;
using Xunit;

public class EditorTests : GameTest
{
    /// <summary>
    /// skyno "2_500" is read as skybox 2 and distance 500. Each el element gives an object name,
    /// its x and y position and its z rotation.
    /// </summary>
    const string Level = "<levels skyno='2_500'><el name='ramp' xx='1.5' yy='2' rotz='30' /><el name='box' xx='4' yy='0' rotz='0' /></levels>";

    static void Put(string path, string body)
    {
        // The call blocks on the request, and EnsureSuccessStatusCode throws on a non-success
        // status, so a server that refuses the body fails the test here.
        new HttpClient().PutAsync(ServerUrl + path, new StringContent(body)).Result.EnsureSuccessStatusCode();
    }

    [Fact]
    public void UserLevelCompleteAddsTheScoreShowsTheSummaryAndOpensThePageLater()
    {
        Engine.Reset("LEVEL_USERS");
        SoundManager sound = Add<SoundManager>("Sound", s =>
        {
            // One AudioSource backs all four source fields, so clips started through either
            // source1 or source3 end up in the same played list.
            s.bgmSource = s.source1 = s.source3 = s.bikeSource = s.gameObject.AddComponent<AudioSource>();
            s.source1Clips = new[] { new AudioClip(), new AudioClip() };
            s.source3Clips = new[] { new AudioClip() };
        });
        EditorScene();
        PlayerPrefs.SetInt(PlayerPrefManager.totalScore, 500);

        LevelEditorController.NotifyLevelComplete(new Vector3(10, 0, 0));
        int total = PlayerPrefs.GetInt(PlayerPrefManager.totalScore);
        // Starting from 500, a total between 600 and 999 means the level added 100 to 499. The
        // summary shows that difference as the level score.
        Assert.InRange(total, 600, 999);
        Assert.Equal("Level Score :   " + (total - 500), editor.summaryTxts[0].text);
        Assert.Equal("Total Score :   " + total, editor.summaryTxts[2].text);
        Assert.True(LevelEditorController.isLevelCompleted);
        Assert.Equal(new[] { sound.source1Clips[0], sound.source3Clips[0] }, sound.source1.played);
        // The completion particles spawn 3 units behind the given point: x 10 gives x 7.
        Assert.Equal(10 - 3f, GameObject.Find("Particles0(Clone)").transform.position.x);
        Assert.False(editor.lvlCompleteScriptRef.gameObject.activeSelf);
        // The complete page stays hidden at first and is shown once 1.5 seconds have run.
        Engine.Run(1.5f);
        Assert.True(editor.lvlCompleteScriptRef.gameObject.activeSelf);
    }

    [Fact]
    public void LevelFailGoesBackToEditingOrOpensTheFailPageInUserLevels()
    {
        Engine.Reset("LevelEditor");
        EditorScene();
        // In the LevelEditor scene a failure hides the bike and returns to edit mode without the
        // fail page; in LEVEL_USERS the fail page opens and the bike stays active.
        LevelEditorController.NotifyLevelFail();
        Assert.False(RBike.obj.gameObject.activeSelf);
        Assert.True(MainView.mee.editObjects.activeSelf);
        Assert.False(MainView.mee.testRideObjects.activeSelf);
        Assert.False(editor.lvlFialScriptRef.gameObject.activeSelf);

        Engine.Reset("LEVEL_USERS");
        EditorScene();
        LevelEditorController.NotifyLevelFail();
        Assert.True(editor.lvlFialScriptRef.gameObject.activeSelf);
        Assert.True(RBike.obj.gameObject.activeSelf);

        // Pausing the application opens the pause page and sets the time scale to 0.
        editor.gameObject.SendMessage("OnApplicationPause");
        Assert.True(editor.pauseScriptRef.gameObject.activeSelf);
        Assert.Equal(0, Time.timeScale);
        editor.ShowPublish("123456");
        Assert.True(editor.publishScriptRef.gameObject.activeSelf);
        Assert.Equal("123456", editor.publishScriptRef.codeText.text);
        editor.GoHome();
        LoadsNextFrame("MainMenu");
    }

    [Fact]
    public void SavedLevelIsReadThenPlacedWhenTheEditorSceneStarts()
    {
        LevelParser parser = Parser(ServerUrl);
        PlayerPrefs.SetString("111111", Level);
        // true reads the level from PlayerPrefs under its code rather than from the server.
        parser.getLevelDataAt("111111", true);
        Assert.Equal(2, Menu.skyboxnumber);
        Assert.Equal(500, Menu.lvldistance);

        // With distance 500 read, the end object is moved to Endpoint500's position when the scene
        // starts.
        GameObject end = Obj("LevelComplete_End");
        Obj("Endpoint500").transform.position = new Vector3(500, 3, 0);
        EditorScene();
        Assert.Equal(new[] { "ramp", "box" }, MainView.allobjs.ConvertAll(o => o.name));
        Assert.Equal(new Vector3(1.5f, 2, 0), MainView.allobjs[0].transform.position);
        Assert.Equal(30, MainView.allobjs[0].transform.eulerAngles.z);
        Assert.Equal(new Vector3(500, 3, 0), end.transform.position);
        LevelParser.loadMyObjectsAfterSceneLoad();
        Assert.Equal("111111", PlayerPrefs.GetString("ulevelss"));
    }

    [Fact]
    public void DownloadedLevelIsReadBehindTheLoadingScreen()
    {
        // The server copy changes skyno to "3_1000", so skybox 3 and distance 1000 show that the
        // download was used.
        Put("222222", Level.Replace("2_500", "3_1000"));
        LevelParser parser = Parser(ServerUrl);
        parser.getLevelDataAt("222222", false);
        Assert.True(parser.loadingscreen.activeSelf);
        Engine.Frame();
        Assert.False(parser.loadingscreen.activeSelf);
        Assert.Equal(3, Menu.skyboxnumber);
        Assert.Equal(1000, Menu.lvldistance);

        // A code the server does not hold still hides the loading screen and leaves the values
        // from the last level.
        parser.getLevelDataAt("404404", false);
        Engine.Frame();
        Assert.False(parser.loadingscreen.activeSelf);
        Assert.Equal(3, Menu.skyboxnumber);
        // With no network reported, the loading screen is never shown.
        Application.internetReachability = NetworkReachability.NotReachable;
        parser.getLevelDataAt("222222", false);
        Assert.False(parser.loadingscreen.activeSelf);
    }

    [Fact]
    public void PublishedLevelIsOnTheServerAndListedAsPublished()
    {
        EditorScene();
        LevelParser parser = Parser(ServerUrl);
        // The stored last level "_654321" shows up without its underscore, above the new code, in
        // the published list.
        PlayerPrefs.SetString("lastlevel", "_654321");
        Menu.skyboxnumber = 1;
        Menu.lvldistance = 250;
        MainView.allobjs.Clear();
        MainView.allobjs.Add(Obj("ramp"));
        MainView.allobjs[0].transform.position = new Vector3(7, 1, 0);

        parser.UploadXMLDataToParse();
        Engine.Frame();
        string code = editor.publishScriptRef.codeText.text;
        // Published codes are six digits, each from 1 to 8.
        Assert.Matches("^[1-8]{6}$", code);
        Assert.Equal("true", PlayerPrefs.GetString(code + "ispublished"));
        Assert.Contains(code, PlayerPrefs.GetString("createulevels"));
        Assert.Equal("654321\n" + code, MainView.mee.publishedLevelsText.text);
        Assert.False(parser.loadingscreen.activeSelf);
        Assert.Equal("<levels skyno='1_250'><el name='ramp' xx='7' yy='1' rotz='0' /></levels>", new HttpClient().GetStringAsync(ServerUrl + code).Result);
    }

    [Fact]
    public void LevelIsSavedLocallyWhenTheUploadFailsAndLoadsAgain()
    {
        EditorScene();
        // The upload goes to FreeUrl, so it fails. The level is then kept only locally, under a
        // code stored in createulevels and marked "false" for ispublished.
        LevelParser parser = Parser(FreeUrl());
        Menu.skyboxnumber = 4;
        Menu.lvldistance = 750;
        MainView.allobjs.Clear();
        MainView.allobjs.Add(Obj("box"));

        parser.UploadXMLDataToParse();
        Engine.Frame();
        Assert.False(editor.publishScriptRef.gameObject.activeSelf);
        string code = PlayerPrefs.GetString("createulevels");
        Assert.Equal("false", PlayerPrefs.GetString(code + "ispublished"));
        Assert.True(prevCreated.lvledit);

        Menu.lvldistance = 0;
        // Reading the code back from PlayerPrefs restores distance 750.
        parser.getLevelDataAt(code, true);
        Assert.Equal(750, Menu.lvldistance);
    }

    [Fact]
    public void DailyChallengeCountsDownInTheTimerText()
    {
        LevelParser parser = Parser(ServerUrl);
        LevelParser.dialychallenge = true;
        Engine.Run(1.5f);
        // 1.5 seconds into the 24-hour countdown, 23:59:58.5 remains and is shown as 23:59:58.
        Assert.Equal("23:59:58", LevelParser.displaytimer.text);
        Time.timeScale = 64;
        // At time scale 64, 23.5 hours / 64 of run time advances game time by 23.5 hours. That
        // leaves 0:29:58.5, shown as 0:29:58.
        Engine.Run(23.5f * 3600 / 64);
        Assert.Equal("0:29:58", LevelParser.displaytimer.text);
    }

    [Fact]
    public void VersionIsReadFromTheServerAndPagesAreCutAt80Characters()
    {
        Put("version", "1.4");
        LevelParser parser = Parser(ServerUrl);
        Engine.Frame();
        Assert.Equal("1.4", parser.currentVersion);

        Put("long", new string('x', 100));
        // A 100-character page comes back cut to its first 80 characters, while a failing address
        // gives an empty string.
        Assert.Equal(new string('x', 80), parser.GetHtmlFromUri(ServerUrl + "long"));
        Assert.Equal("", parser.GetHtmlFromUri(FreeUrl() + "version"));
    }
}
