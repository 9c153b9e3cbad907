/*
 * Builds the level scene. Awake clamps a negative levelToLoad to 0, instantiates MainLevels at
 * that index, picks a skybox by tens and adds the first background. Start then switches the rain
 * or snow particles held by SmoothFollowCs.mee on or off for that level. Instance is set only at
 * the end of Start.
 */
using UnityEngine;

public class LevelsManager : MonoBehaviour
{
    static public LevelsManager Instance;
    static public int levelToLoad = 1;//current played level
    GameObject gob;
    bool RainDrops;
    bool Snowfall;
    public Material[] WorldSky;
    public GameObject[] Levels_Bg;
    public GameObject[] MainLevels;
    void Awake()
    {
        print(levelToLoad + "GOT NO: a d " + RenderSettings.ambientSkyColor);

        if (levelToLoad < 0)
            levelToLoad = 0;
        gob = Instantiate(MainLevels[levelToLoad]);
        Debug.Log("SceneLoaded");

        // Each block of ten levels shares a skybox, e.g. level 12 uses WorldSky[1]. From level 40
        // up, the skybox is left unchanged.
        if (levelToLoad >= 0 && levelToLoad < 10)
        {
            RenderSettings.skybox = WorldSky[0];
            Debug.Log("Sky 0");
        }
        else if (levelToLoad >= 10 && levelToLoad < 20)
        {
            RenderSettings.skybox = WorldSky[1];
            Debug.Log("Sky 1");
        }
        else if (levelToLoad >= 20 && levelToLoad < 30)
        {
            RenderSettings.skybox = WorldSky[2];
            Debug.Log("Sky 2");
        }
        else if (levelToLoad >= 30 && levelToLoad < 40)
        {
            RenderSettings.skybox = WorldSky[3];
            Debug.Log("Sky 3");
        }


        Instantiate(Levels_Bg[0]);
    }

    void Start()
    {
        // && binds tighter than ||, so the RainDrops test applies only to level 10. Levels 1, 5, 8
        // and 10 get rain. Every other level needs SmoothFollowCs.mee to exist, because the else
        // branch does not check it.
        if (levelToLoad == 1 || levelToLoad == 5 || levelToLoad == 8 || levelToLoad == 10 && RainDrops == false)
        {
            RainDrops = true;
            RainDropsEffect();
        }
        else
        {
            SmoothFollowCs.mee.RainParticles.gameObject.SetActive(false);//disable rain drops fr other levels
        }

        // The same precedence applies here: levels 2, 6, 7 and 9 get snow, and the Snowfall test
        // applies only to level 9.
        if (levelToLoad == 2 || levelToLoad == 6 || levelToLoad == 7 || levelToLoad == 9 && Snowfall == false)
        {
            Snowfall = true;
            SnowFallEffect();
        }
        else
        {
            SmoothFollowCs.mee.SnowParticles.gameObject.SetActive(false);//disable snow fall for other levels
        }

        Instance = this;
    }

    public static string GetThemeFrmLvl(int lvl)
    {
        return "";
    }

    public void RainDropsEffect()
    {
        if (SmoothFollowCs.mee != null && RainDrops)
        {
            SmoothFollowCs.mee.RainParticles.gameObject.SetActive(true);
            Debug.LogError("RainDropsEffect ::levels_w1[2]");
        }
    }

    public void SnowFallEffect()
    {
        if (SmoothFollowCs.mee != null && Snowfall)
        {
            SmoothFollowCs.mee.SnowParticles.gameObject.SetActive(true);
            Debug.LogError("SnowParticlesActivated ::levels_w1[2]");
        }
    }
}
