// The start: does the engine's part. It builds the main menu scene as the scene would (objects,
// components, Inspector fields), runs frames and plays as a player: world 1, the selected level, the
// upgrade page and the ride; then it builds the "InGameNew" scene, rides the bike into the finish and
// prints what the game saved.
using System;
using UnityEngine;

static class Program
{
    static GameObject Obj(string name, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Engine.Create builds the object inactive, gives null public arrays empty ones and runs fill
    /// before activating it, so Awake and OnEnable see the filled fields; passing active false
    /// postpones both.
    /// </summary>
    static T Add<T>(string name, Action<T> fill = null, bool active = true) where T : Component, new()
    {
        return Engine.Create(name, fill, active);
    }

    static void BuildMainMenu()
    {
        // Added first: its Awake seeds each world's unlock and star keys before any menu script
        // reads them.
        Add<StoreManager>("StoreManager");
        Add<AndroidCall>("AndroidCall");
        // Its Awake clears backfunctionEvent and pageNavigationStr, so back handlers subscribed
        // before this line would be lost.
        Add<BackNavController>("BackNavController");
        Menu_BikeMaster menu = Add<Menu_BikeMaster>("Menu", null, false);
        GameObject allLevels = Obj("All_Levels");
        // changeTexture writes through Renderer.material, which in this stub is the first shared
        // material, so one must exist.
        allLevels.AddComponent<Renderer>().sharedMaterials = new[] { new Material() };
        allLevels.AddComponent<changeTexture>().worldTextures = new[] { new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1) };
        LevelSelection levelSelection = Add<LevelSelection>("LevelSelection", l => { l.menuScriptRef = menu; l.Back = Obj("Back"); l.UnlockAllLevelsObj = Obj("UnlockAllLevels"); });
        // Kept inactive, so its OnEnable, which reads the unlock key at selectedWorld - 1, waits
        // until the object is activated later.
        LevelButtonsCreator_BM buttons = Add<LevelButtonsCreator_BM>("LevelButtons", b =>
        {
            // Forty buttons, one for each digit of StoreManager's star string; each gets the
            // TextMesh the creator numbers.
            b._sprits = new Sprite[40];
            b.lvlButtons = new LevelSObject[40];
            for (int i = 0; i < 40; i++)
            {
                b._sprits[i] = new Sprite();
                b.lvlButtons[i] = Add<LevelSObject>("LevelButton" + (i + 1), s => { s.lvlNumber = s.gameObject.AddComponent<TextMesh>(); s.skin = s.gameObject.AddComponent<SpriteRenderer>(); });
            }
        }, false);
        UpgradeController_BM upgradeController = Add<UpgradeController_BM>("UpgradeController");
        UpgradePage_BikeMaster upgrade = Add<UpgradePage_BikeMaster>("UpgradePage", u =>
        {
            u.set1 = Obj("Set1");
            u.set2 = Obj("Set2", false);
            u.bikeUpgradeEffect = Obj("BikeUpgradeEffect", false);
            u.upgradeCtrScriptRef = upgradeController;
            u.menuScriptRef = menu;
        });
        LevelSelection_BikeMaster levels = Add<LevelSelection_BikeMaster>("LevelSelection_BikeMaster", l =>
        {
            l.objs = new[] { levelSelection.gameObject, buttons.gameObject };
            l.levelButtonsCreatorRef = buttons;
            l.upgradeScriptRef = upgrade;
            l.menuScriptRef = menu;
        });
        // Set here because the upgrade and level pages refer to each other; the upgrade page's
        // Awake and OnEnable have already run without it.
        upgrade.lvlSelctionScript = levels;
        SelectWorld_BM worldPage = Add<SelectWorld_BM>("WorldSelection", w => { w.menuScriptRef = menu; w.lvlSelection = levels; });
        GameObject world1 = Obj("World_1");
        // Made before selectingWorld is added: World_1 is active, so that component's Awake and
        // OnEnable run inside AddComponent, before Star_text is set.
        new GameObject("Lock_N_Unlock").transform.parent = world1.transform;
        selectingWorld tile = world1.AddComponent<selectingWorld>();
        tile.Star_text = Obj("Stars").AddComponent<TextMesh>();
        // World_1 is active in hierarchy only while the world page is, and GameObject.Find skips
        // inactive objects.
        world1.transform.parent = worldPage.transform;
        Add<BS_Menu>("BS_Menu", b => { b.All_Levels = allLevels; b.worlds = new[] { tile }; });
        // Added last; its Start, on the first frame, uses BS_Menu.Obj, which BS_Menu's Awake set
        // during this build.
        Add<AllMenuController_BikeMaster>("AllMenuController", a => { a.LoadingObj = Obj("Loading"); a.menuScriptRef = menu; a.userLevelsPage = Obj("UserLevels", false); });
    }

    static void BuildInGame()
    {
        Add<SmoothFollowCs>("Camera", c => { c.RainParticles = Obj("Rain"); c.SnowParticles = Obj("Snow"); });
        Add<LevelsManager>("LevelsManager", l =>
        {
            l.WorldSky = new[] { new Material(), new Material(), new Material(), new Material() };
            l.Levels_Bg = new[] { Obj("Background", false) };
            l.MainLevels = new GameObject[40];
            for (int i = 0; i < 40; i++) l.MainLevels[i] = Obj("Level" + (i + 1), false);
        });
        Add<BackNavController>("BackNavController");
        LevelComplte_BikeMaster complete = Add<LevelComplte_BikeMaster>("LevelComplete", p =>
        {
            p.Lv_stars = new[] { Obj("Star1"), Obj("Star2"), Obj("Star3") };
            p.NextBtn = Obj("Next");
            p.RetryBtn = Obj("Retry");
            p.HomeBtn = Obj("Home");
        }, false);
        Add<GameController>("GameController", g => g.lvlCompleteScriptRef = complete);
        Add<RBike>("Bike", b => b.controls = Obj("Controls"));
        Add<LevelFinishTrigger>("LevelComplete_End").transform.position = new Vector3(500, 0, 0);
    }

    static void Main()
    {
        // Clears prefs, objects and time, so StoreManager's Awake starts every world at 1 level
        // unlocked and forty zero stars.
        Engine.Reset("MainMenu");
        BuildMainMenu();
        // Runs 64 frames of 1/64 s. In the first, Start's Open(0f) queues an invoke due at that
        // frame's time, and invokes run after Starts, so Menu is already active here.
        Engine.Run(1f);
        Console.WriteLine("== menu open: " + GameObject.Find("Menu").activeSelf);

        GameObject world1 = GameObject.Find("World_1");
        world1.SendMessage("OnMouseDown");
        world1.SendMessage("OnMouseUp");
        Engine.Run(0.5f);
        Console.WriteLine("== world " + SelectWorld_BM.selectedWorld + ", level " + LevelSelection_BikeMaster.SelectedLevel + " selected");

        LevelSelection_BikeMaster.Instance.OpenUpgrade();
        Engine.Run(1f);
        UpgradePage_BikeMaster.instance.GotoLvlFromWC();
        // A scene load asked for during a frame is done at its end, destroying every root object
        // not kept by DontDestroyOnLoad.
        Engine.Frame();
        Console.WriteLine("== scene loaded: " + Application.loadedLevelName);

        BuildInGame();
        Engine.Frame();
        // The stub engine has no physics, so a body with a Collider2D is put at the finish's x of
        // 500 and the trigger message is sent by hand.
        GameObject bike = Obj("BikeCollisionBody");
        bike.AddComponent<Collider2D>();
        bike.transform.position = new Vector3(500, 0, 0);
        GameObject.Find("LevelComplete_End").SendMessage("OnTriggerEnter2D", bike.GetComponent<Collider2D>());
        Engine.Run(2f);

        Console.WriteLine("== levels unlocked in world 1: " + PlayerPrefs.GetInt(StoreManager.LevelsData[0]));
        Console.WriteLine("== stars of world 1: " + PlayerPrefs.GetString(StoreManager.LevelStarsData[0]));
        Console.WriteLine("== coins: " + PlayerPrefs.GetInt("TotalCoins"));
        Console.WriteLine("== scene: " + Application.loadedLevelName + ", level complete page open: " + GameObject.Find("LevelComplete").activeSelf);
    }
}
