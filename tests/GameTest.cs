/*
 * Shared base for the game tests: each test class builds a scene out of plain objects and
 * components, then drives it through Engine frames and timed runs. The constructor resets Engine
 * with "MainMenu" as the scene name; xUnit builds a new instance per test, so each test starts
 * from that reset. Obj, Objs and Add make the scene pieces. CompletePage, EditorScene and
 * MenuScene wire whole pages together, and the scene methods end with one Engine.Frame. One
 * LevelServer, at an OS-chosen local port, is started for the whole run and its URL is kept in
 * ServerUrl.
 */
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset("MainMenu");
    }

    /// <summary>
    /// Makes a bare object, attaches it to the parent's transform when one is given, then sets its
    /// active flag. The flag is set last, so an object can be built inactive and filled in before
    /// anything opens it.
    /// </summary>
    protected static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Hands the name, the optional fill callback and the active flag to Engine.Create and returns
    /// the component it makes.
    /// </summary>
    protected static T Add<T>(string name, System.Action<T> fill = null, bool active = true) where T : Component, new()
    {
        return Engine.Create(name, fill, active);
    }

    /// <summary>
    /// Names each object by suffixing its index, so Objs(3, "star") gives star0, star1 and star2.
    /// </summary>
    protected static GameObject[] Objs(int count, string name)
    {
        GameObject[] objs = new GameObject[count];
        for (int i = 0; i < count; i++) objs[i] = Obj(name + i);
        return objs;
    }

    /// <summary>
    /// A scene load asked for earlier is only checked after one more frame, so callers use this
    /// right after a call that should change scenes.
    /// </summary>
    protected static void LoadsNextFrame(string scene)
    {
        Engine.Frame();
        Assert.Equal(scene, Application.loadedLevelName);
    }

    /// <summary>
    /// The BackNavController is added before the page. The page is created inactive, with three
    /// star objects, the three buttons and a share Toggle.
    /// </summary>
    protected static LevelComplte_BikeMaster CompletePage()
    {
        Add<BackNavController>("BackNav");
        return Add<LevelComplte_BikeMaster>("LevelComplete", p =>
        {
            p.Lv_stars = Objs(3, "star");
            p.NextBtn = Obj("Next");
            p.RetryBtn = Obj("Retry");
            p.HomeBtn = Obj("HomeBtn");
            p.canShare = Obj("Share").AddComponent<Toggle>();
        }, false);
    }

    /// <summary>
    /// A static initializer runs once for the type, so every test shares this one server and its
    /// URL.
    /// </summary>
    protected static readonly string ServerUrl = StartServer();

    /// <summary>
    /// Port 0 makes the OS pick a free loopback port. The listener is stopped again straight away,
    /// so only the port number is kept for the URL.
    /// </summary>
    protected static string FreeUrl()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return "http://localhost:" + port + "/";
    }

    static string StartServer()
    {
        string url = FreeUrl();
        LevelServer.Start(url);
        return url;
    }

    /// <summary>
    /// The CountDowntimer object with its GUIText is made before the parser. One frame then runs,
    /// so the returned parser has already had its first frame.
    /// </summary>
    protected static LevelParser Parser(string url)
    {
        Obj("CountDowntimer").AddComponent<GUIText>();
        LevelParser parser = Add<LevelParser>("LevelParser", l => { l.loadingscreen = Obj("Loading"); l.levelServerUrl = url; });
        Engine.Frame();
        return parser;
    }

    protected LevelEditorController editor;

    /// <summary>The level editor's scene (or the user levels' scene, by the loaded scene's name).</summary>
    protected void EditorScene()
    {
        Add<StoreManager>("Store");
        LevelComplte_BikeMaster complete = CompletePage();
        Add<GameEffectsControler>("Effects", e => { e.particleSystems = Objs(1, "Particles"); e.EndParticleEffects = Objs(3, "EndEffect"); });
        Add<MainView>("MainView", m => { m.editObjects = Obj("Edit", null, false); m.testRideObjects = Obj("TestRide"); m.publishedLevelsText = Obj("Published").AddComponent<Text>(); });
        Add<RBike>("Bike");
        // The editor is handed the complete page made above and freshly made fail, pause and
        // publish pages, all created inactive, plus three summary texts.
        editor = Add<LevelEditorController>("Editor", e =>
        {
            e.lvlCompleteScriptRef = complete;
            e.lvlFialScriptRef = Add<LevelFail_BikeMaster>("LevelFail", f => f.textToShow = Obj("FailText").AddComponent<Text>(), false);
            e.pauseScriptRef = Add<Pause_BikeMaster>("Pause", null, false);
            e.publishScriptRef = Add<publishPop_BM>("Publish", p => p.codeText = Obj("Code").AddComponent<Text>(), false);
            e.summaryTxts = System.Array.ConvertAll(Objs(3, "Summary"), o => o.AddComponent<Text>());
        });
        Engine.Frame();
    }

    protected Menu_BikeMaster menu;
    protected LevelSelection levelSelection;
    protected LevelSelection_BikeMaster levels;
    protected LevelButtonsCreator_BM buttons;
    protected UpgradePage_BikeMaster upgrade;
    protected SelectWorld_BM worldPage;
    protected AllMenuController_BikeMaster menuController;
    protected selectingWorld[] tiles;

    /// <summary>The main menu scene, after its first frame; the world tiles start before the menu opens.</summary>
    protected void MenuScene()
    {
        Add<StoreManager>("Store");
        Add<AndroidCall>("AndroidCall");
        Add<BackNavController>("BackNav");
        menu = Add<Menu_BikeMaster>("Menu", null, false);
        GameObject allLevels = Obj("All_Levels");
        allLevels.AddComponent<Renderer>().sharedMaterials = new[] { new Material() };
        allLevels.AddComponent<changeTexture>().worldTextures = new[] { new Texture2D(1, 1), new Texture2D(2, 2), new Texture2D(3, 3) };
        tiles = new selectingWorld[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject tile = Obj("World_" + (i + 1));
            Obj("Lock_N_Unlock", tile);
            tiles[i] = tile.AddComponent<selectingWorld>();
            tiles[i].Star_text = Obj("Stars", tile).AddComponent<TextMesh>();
        }
        Add<BS_Menu>("BS_Menu", b => { b.All_Levels = allLevels; b.worlds = tiles; });
        levelSelection = Add<LevelSelection>("LevelSelection", l => { l.menuScriptRef = menu; l.Back = Obj("Back"); l.UnlockAllLevelsObj = Obj("UnlockAll"); });
        buttons = Add<LevelButtonsCreator_BM>("LevelButtons", b =>
        {
            b._sprits = new Sprite[6];
            b.lvlButtons = new LevelSObject[6];
            for (int i = 0; i < 6; i++)
            {
                b._sprits[i] = new Sprite();
                b.lvlButtons[i] = Add<LevelSObject>("Level" + i, s => { s.lvlNumber = s.gameObject.AddComponent<TextMesh>(); s.skin = s.gameObject.AddComponent<SpriteRenderer>(); });
            }
        }, false);
        UpgradeController_BM upgradeController = Add<UpgradeController_BM>("UpgradeController");
        upgrade = Add<UpgradePage_BikeMaster>("UpgradePage", u =>
        {
            u.set1 = Obj("Set1");
            u.set2 = Obj("Set2", null, false);
            u.bikeUpgradeEffect = Obj("UpgradeEffect", null, false);
            u.upgradeCtrScriptRef = upgradeController;
        });
        levels = Add<LevelSelection_BikeMaster>("Levels", l =>
        {
            l.objs = new[] { levelSelection.gameObject, buttons.gameObject };
            l.levelButtonsCreatorRef = buttons;
            l.upgradeScriptRef = upgrade;
        });
        worldPage = Add<SelectWorld_BM>("WorldSelection", w => { w.menuScriptRef = menu; w.lvlSelection = levels; });
        menuController = Add<AllMenuController_BikeMaster>("AllMenu", a => { a.LoadingObj = Obj("Loading"); a.menuScriptRef = menu; a.userLevelsPage = Obj("UserLevels", null, false); });
        Engine.Frame();
    }
}
