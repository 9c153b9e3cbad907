/*
 * Drives menu, free-cash, settings, level-select, persistence, render-queue, text, photo, movement
 * and sound components through the Engine host, then checks what they leave in PlayerPrefs,
 * transforms, textures, audio sources and the recorded platform calls. The tests build objects
 * with Add and Obj, advance time with Engine.Frame or Engine.Run, and feed input through PressKey,
 * Click and SendMessage. The GUI menu tests share GuiMenus, which lays each named button out at a
 * known screen strip so Press can click it by name, and which keeps the Menu_Vallavex instance in
 * panels for the panel-position checks.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ComponentTests : GameTest
{
    [Fact]
    public void AndroidCallKeepsTheDayReadsTheAdSwitchShowsAdsAndBuysNothing()
    {
        // The day is set to yesterday so that the assertions after the menu scene starts can show
        // the stored value was rewritten to end with today's date.
        PlayerPrefs.SetString("AllDay", "/" + DateTime.Now.AddDays(-1).ToLongDateString());
        Engine.AdSwitch = 1;
        MenuScene();
        AndroidCall call = AndroidCall.Instance;
        Assert.EndsWith("/" + DateTime.Now.ToLongDateString(), PlayerPrefs.GetString("AllDay"));
        Assert.False(AndroidCall.isNewDay());
        // Before half a second has run, KeyAd is not yet 1 and StartAd records no platform call at
        // all.
        call.StartAd();
        Assert.Empty(Engine.AndroidCalls);

        Engine.Run(0.5f);
        Assert.Equal(1, call.KeyAd);
        call.StartAd();
        BS_Menu.Obj.ShowLevels();
        levels.OpenUpgrade();
        // The first two entries are the ad-switch queries. The three screen-ad calls come from
        // StartAd, ShowLevels and OpenUpgrade.
        Assert.Equal(new[] { "getAdSwitch()", "getAdSwitch1()", "TableScreenAd(0)", "TableScreenAd(0)", "TableScreenAd(0)" }, Engine.AndroidCalls);

        // Switching ads off with "0" makes the next StartAd record nothing, so the count stays at
        // the five calls above.
        call.gameObject.SendMessage("SwitchPay", "0");
        call.StartAd();
        Assert.Equal(5, Engine.AndroidCalls.Count);
        call.m_payCode = ItemId.item2;
        call.mmHandle();
        Assert.Equal("order_pay(<MM_PAY_CODE_2>)", Engine.AndroidCalls.Last());

        // P clears the stored day; the key is gone afterwards.
        Engine.PressKey(KeyCode.P);
        Assert.False(PlayerPrefs.HasKey("AllDay"));
    }

    [Fact]
    public void FreeCashIsClaimedOnceAndComesBackAfterADay()
    {
        PlayerPrefs.SetInt("IsGameInstalling", 1);
        Menu_BikeMaster menu = Add<Menu_BikeMaster>("Menu", null, false);
        SelectWorld_BM worlds = Add<SelectWorld_BM>("WorldSelection", null, false);
        // The label sits under a FreeCash object, and that parent is the button whose active state
        // the test follows.
        SelectMultiPlayerWorld page = Add<SelectMultiPlayerWorld>("MultiPlayer", m => { m.FreeCashText = Obj("Label", Obj("FreeCash")).AddComponent<Text>(); m.menuScriptRef = menu; m.selectWorldRef = worlds; });
        Engine.Frame();
        GameObject button = page.FreeCashText.transform.parent.gameObject;
        Assert.Equal("Claim", page.FreeCashText.text);

        // Claiming twice adds only one free-cash game. After the first claim the button hides and
        // the label reads "Free Cash".
        page.GetFreeCash();
        page.GetFreeCash();
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentFreeCashGame"));
        Assert.Equal("Free Cash", page.FreeCashText.text);
        Assert.False(button.activeSelf);
        // th-TH uses the Thai Buddhist calendar by default, so this checks that the stored claim
        // time is still read as recent under a different culture and the button stays hidden.
        CultureInfo.CurrentCulture = new CultureInfo("th-TH");
        page.SetFreeCashProperties();
        Assert.False(button.activeSelf);
        // A time written 25 hours back in the invariant culture is more than a day old, so the
        // button comes back.
        PlayerPrefs.SetString("FreeCashAddedTime", DateTime.Now.AddHours(-25).ToString(CultureInfo.InvariantCulture));
        page.SetFreeCashProperties();
        Assert.True(button.activeSelf);

        page.OpenWoldSelection();
        Assert.True(worlds.gameObject.activeSelf);
        Assert.False(page.gameObject.activeSelf);
        // The menu is checked only after a frame has run following OpenMenu.
        page.OpenMenu();
        Engine.Frame();
        Assert.True(menu.gameObject.activeSelf);
    }

    [Fact]
    public void SettingsPageRegistersForTheBackKeyAndReturnsToTheMenu()
    {
        Add<BackNavController>("BackNav");
        Menu_BikeMaster menu = Add<Menu_BikeMaster>("Menu", null, false);
        Settings_BikeMaster settings = Add<Settings_BikeMaster>("Settings", s => s.menuScriptRef = menu, false);
        // Opening the page registers its name with BackNavController; Escape then closes it and
        // reactivates the menu.
        settings.Open();
        Assert.Equal("_Settings", BackNavController.pageNavigationStr);
        Engine.PressKey(KeyCode.Escape);
        Assert.False(settings.gameObject.activeSelf);
        Assert.True(menu.gameObject.activeSelf);
    }

    /// <summary>
    /// Button i gets a GUITexture inset at x from i*100 to i*100+90 and y from 0 to 50. For
    /// example, "1000Mts" at index 6 spans x 600 to 690. The order must stay in step with the
    /// clicks Press computes.
    /// </summary>
    static readonly string[] buttonNames = { "backSelLevel", "nextSelLevel", "prevSelLevel", "backSelTheme", "250Mts", "500Mts", "1000Mts", "enterNameSrart",
        "iceTheme", "nightTheme", "skyTheme", "fantasyTheme", "desertTheme", "SetOptionBtn", "SettingsBtn", "AchivmentBtn", "LeaderboardBtn", "backSettingsPage" };
    /// <summary>
    /// Three textures per set, one for each distance button: 250Mts uses index 0, 500Mts index 1
    /// and 1000Mts index 2, as the distance test's assertions show.
    /// </summary>
    readonly Texture2D[] selected = { new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1) };
    readonly Texture2D[] reset = { new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1) };
    /// <summary>
    /// GuiMenus fills this so the tests can read the panels' y positions.
    /// </summary>
    Menu_Vallavex panels;

    static void Press(string button)
    {
        // Clicks the middle of the button's inset: "1000Mts" at index 6 gives (650, 25), inside
        // 600 to 690. A name not in the list gives index -1 and x -50, left of every inset.
        Engine.Click(Array.IndexOf(buttonNames, button) * 100 + 50, 25);
    }

    static float Y(GameObject panel)
    {
        return panel.transform.localPosition.y;
    }

    SelectLevelNew GuiMenus()
    {
        for (int i = 0; i < buttonNames.Length; i++) Obj(buttonNames[i]).AddComponent<GUITexture>().pixelInset = new Rect(i * 100, 0, 90, 50);
        panels = Add<Menu_Vallavex>("Menus", m => { m.menuPanel = Obj("MenuPanel"); m.levelSelectionPanel = Obj("LevelPanel"); m.optionsPanel = Obj("OptionsPanel"); m.settingsPanel = Obj("SettingsPanel"); });
        Add<SelectLevelTheme>("Theme", t => { t.selectedTex = selected; t.resetTex = reset; });
        Add<SettingsBtns>("SettingsBtns");
        Add<SettingsPageNew>("SettingsPage");
        // The flag is static, so it is reset here to keep a value left by an earlier test from
        // changing the settings button's behaviour.
        Menu_Vallavex.InOptionsActive = false;
        GameObject[] dots = Objs(5, "dot");
        return Add<SelectLevelNew>("SelectLevel", l =>
        {
            l.allLevelsIn = Obj("AllLevelsIn");
            GUITexture[] d = Array.ConvertAll(dots, o => o.AddComponent<GUITexture>());
            l.dots1 = d[0]; l.dots2 = d[1]; l.dots3 = d[2]; l.dots4 = d[3]; l.dots5 = d[4];
        });
    }

    [Fact]
    public void LevelPagesMoveTheStripAndLightOneDot()
    {
        SelectLevelNew levels = GuiMenus();
        Engine.Frame();
        // After the first frame the first dot already has its lit height.
        Assert.Equal(0.014f, levels.dots1.transform.localScale.y);
        // One "next" press moves the lit dot from the first to the second, with dots1 at x scale 0
        // and dots2 at 0.01, and shifts the strip to x 0.39.
        Press("nextSelLevel");
        Assert.Equal(0, levels.dots1.transform.localScale.x);
        Assert.Equal(0.01f, levels.dots2.transform.localScale.x);
        Assert.Equal(0.39f, levels.allLevelsIn.transform.localPosition.x);
        // Five "next" presses in all leave movingLevels at 5. One "prev" press then puts the strip
        // at x -1.612.
        for (int i = 0; i < 4; i++) Press("nextSelLevel");
        Assert.Equal(5, levels.movingLevels);
        Press("prevSelLevel");
        Assert.Equal(-1.612f, levels.allLevelsIn.transform.localPosition.x);

        // The menu panel is parked at y -1 so the back press can be seen raising it to 0 while the
        // level panel drops to -1.
        panels.menuPanel.transform.localPosition = new Vector3(0, -1, 0);
        Press("backSelLevel");
        Assert.Equal(0, Y(panels.menuPanel));
        Assert.Equal(-1, Y(panels.levelSelectionPanel));
    }

    [Fact]
    public void DistanceButtonsKeepOneSelectedAndSettingsButtonsMovePanels()
    {
        GuiMenus();
        Press("1000Mts");
        // The pressed distance gets its selected texture while the others get their reset
        // textures.
        Assert.Same(selected[2], GameObject.Find("1000Mts").GetComponent<GUITexture>().texture);
        Assert.Same(reset[1], GameObject.Find("500Mts").GetComponent<GUITexture>().texture);

        Press("SettingsBtn");
        Assert.Equal(0, Y(panels.optionsPanel));
        // After OptionsUp and settingsPageDown, the same SettingsBtn press hides the options panel
        // at y -1, shows settings at 0 and clears InOptionsActive. backSettingsPage reverses all
        // three.
        Menu_Vallavex.OptionsUp();
        Menu_Vallavex.settingsPageDown();
        Press("SettingsBtn");
        Assert.False(Menu_Vallavex.InOptionsActive);
        Assert.Equal(-1, Y(panels.optionsPanel));
        Assert.Equal(0, Y(panels.settingsPanel));
        Press("backSettingsPage");
        Assert.True(Menu_Vallavex.InOptionsActive);
        Assert.Equal(0, Y(panels.optionsPanel));
        Assert.Equal(-1, Y(panels.settingsPanel));
        // Parking the menu panel below again shows SetOptionBtn bringing the menu back and
        // lowering the options panel.
        panels.menuPanel.transform.localPosition = new Vector3(0, -1, 0);
        Press("SetOptionBtn");
        Assert.Equal(0, Y(panels.menuPanel));
        Assert.Equal(-1, Y(panels.optionsPanel));
    }

    [Fact]
    public void FirstKeeperKeepsItsObjectsAcrossLoadsAndLaterCopiesDestroyTheirs()
    {
        GameObject music = Obj("Music");
        Add<PersistentObjects>("Keeper", d => d.DontDestroyObjects = new[] { music });
        GameObject copy = Obj("Music");
        Add<PersistentObjects>("Keeper", d => d.DontDestroyObjects = new[] { copy });
        // A Unity object converts to false once destroyed, so the second keeper destroyed the
        // duplicate it was given.
        Assert.False(copy);
        // After the load the first keeper's object survives, while no object named Keeper can be
        // found any more.
        SceneManager.LoadSceneAsync("InGameNew");
        Engine.Frame();
        Assert.True(music);
        Assert.Null(GameObject.Find("Keeper"));
    }

    [Fact]
    public void RenderQueuesGoOnTheRenderersMaterials()
    {
        Material[] materials = { new Material(), new Material() };
        // Created inactive so queue and queues are set before the component first runs on
        // SetActive.
        GameObject go = Obj("Water", null, false);
        go.AddComponent<Renderer>().sharedMaterials = materials;
        SetRenderQueue queues = go.AddComponent<SetRenderQueue>();
        queues.queue = 2500;
        queues.queues = new[] { 3000, 3100, 3200 };
        go.SetActive(true);
        Engine.Frame();
        // Two materials take the first two entries of queues; the third entry goes unused.
        Assert.Equal(new[] { 3000, 3100 }, materials.Select(m => m.renderQueue));

        // Only a renderer is given here, with queue and queues left as they are, and the single
        // material ends up at render queue 1.
        Material single = new Material();
        Add<SetRenderQueue>("Glass", q => q.gameObject.AddComponent<Renderer>().sharedMaterials = new[] { single });
        Engine.Frame();
        Assert.Equal(1, single.renderQueue);
    }

    [Fact]
    public void TextKeyFallsBackToTheObjectNameAndTheFontSizeIsKept()
    {
        // No txtAttribute is set here, so after half a second it takes the object's name. Each
        // label's font size is unchanged.
        setLanguageText named = Add<setLanguageText>("PlayBtn", t => t.gameObject.AddComponent<Text>().fontSize = 24);
        setLanguageText keyed = Add<setLanguageText>("Other", t => { t.txtAttribute = "Play"; t.gameObject.AddComponent<TextMesh>().fontSize = 12; });
        Engine.Run(0.5f);
        Assert.Equal("PlayBtn", named.txtAttribute);
        Assert.Equal("Play", keyed.txtAttribute);
        Assert.Equal(24, named.GetComponent<Text>().fontSize);
        Assert.Equal(12, keyed.GetComponent<TextMesh>().fontSize);
    }

    [Fact]
    public void PhotoIsShownFromTheCaptureWhichIsThenReset()
    {
        Add<capture>("Capture");
        // The bytes go into capture.Photosarray, and ShowImage turns them into the sprite checked
        // below.
        byte[] png = Convert.FromHexString("89504E470D0A1A0A0000000D494844520000028000000168");
        capture.Photosarray.Add(png);
        showphotos photos = Add<showphotos>("Photos", p => p.Image[0] = Obj("Photo").AddComponent<Image>());
        photos.ShowImage();
        Sprite sprite = photos.Image[0].overrideSprite;
        Assert.Equal(640, sprite.texture.width);
        Assert.Equal(360, sprite.texture.height);
        // The sprite rect is half the 1280 by 720 screen: (0, 0, 640, 360).
        Assert.Equal(new Rect(0, 0, Screen.width / 2, Screen.height / 2), sprite.rect);
        Assert.Empty(capture.Photosarray);
        // Showing a second photo destroys the texture of the sprite shown before it, which then
        // converts to false.
        capture.Photosarray.Add(png);
        photos.ShowImage();
        Assert.False(sprite.texture);
    }

    [Fact]
    public void SimplemoveMovesAlongItsAxisInLocalSpace()
    {
        Simplemove move = Add<Simplemove>("Mover", m => { m.Axisname = "y"; m.Valuetomove = 5; });
        move.transform.parent = Obj("Parent").transform;
        move.transform.parent.position = new Vector3(10, 10, 0);
        move.Startnow();
        // The y move of 5 is applied in local space under a parent at (10, 10, 0), giving world
        // position (10, 15, 0).
        Assert.Equal(new Vector3(10, 15, 0), move.transform.position);
    }

    [Fact]
    public void EditorSoundsPlayOnceOrLoopAndStop()
    {
        AudioClip[] clips = { new AudioClip(), new AudioClip() };
        Leveleditorsound sounds = Add<Leveleditorsound>("EditorSound", s => { s.gameObject.AddComponent<AudioSource>(); s.Sounds = clips; });
        AudioSource source = sounds.GetComponent<AudioSource>();
        // Checksound plays the clip at index 1 once, without looping. Within half a second the
        // source has stopped.
        sounds.gameObject.SendMessage("Checksound", 1);
        Assert.Same(clips[1], source.played[0]);
        Assert.False(source.loop);
        Engine.Run(0.5f);
        Assert.False(source.isPlaying);

        // Checksoundloop sets clip 0 as the source's clip and loops it until Stopsound.
        sounds.gameObject.SendMessage("Checksoundloop", 0);
        Assert.Same(clips[0], source.clip);
        Assert.True(source.loop);
        Assert.True(source.isPlaying);
        sounds.gameObject.SendMessage("Stopsound");
        Assert.False(source.isPlaying);
    }
}
