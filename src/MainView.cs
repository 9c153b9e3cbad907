using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level editor's view: the placed objects, the switch between editing and the test ride, and the
/// list of published level codes.
/// </summary>
public class MainView : MonoBehaviour
{
    public static MainView mee;
    public static List<GameObject> allobjs = new List<GameObject>();
    public GameObject editObjects;
    public GameObject testRideObjects;
    public Text publishedLevelsText;

    void Awake()
    {
        mee = this;
    }

    void Start()
    {
        // A level read by LevelParser before this scene loaded is placed now.
        if (LevelParser.allnodes != null)
        {
            LevelParser.loadMyObjectsAfterSceneLoad();
        }
    }

    public void gotoEditScene()
    {
        testRideObjects.SetActive(false);
        editObjects.SetActive(true);
    }

    public void checkLevels()
    {
        publishedLevelsText.text = PlayerPrefs.GetString("lastlevel").Trim('_').Replace("_", "\n");
    }
}
