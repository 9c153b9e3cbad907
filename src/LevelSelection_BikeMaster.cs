/*
 * Level selection screen that shows or hides every object in objs as a group and holds the chosen
 * level in the static SelectedLevel. OpenUpgrade moves to the upgrade page only when that level's
 * button is unlocked. Instance is set in Start, not Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection_BikeMaster : MonoBehaviour
{
    public static LevelSelection_BikeMaster Instance = null;
    public Menu_BikeMaster menuScriptRef;
    public UpgradePage_BikeMaster upgradeScriptRef;
    public LevelButtonsCreator_BM levelButtonsCreatorRef;
    public GameObject[] objs;
    public GameObject[] objectsType1;
    public GameObject[] objectsType2;
    public GameObject[] objectsType3;
    public Image title;
    public Sprite[] titleImgs;
    public static int SelectedLevel;
    int levelsUnlocked = 1;
    float moveValue = 100;

    // Use this for initialization
    public void Open()
    {
        foreach (GameObject obj in this.objs)
        {
            obj.SetActive(true);
        }
    }
    void Start()
    {
        Instance = this;
    }

    void OnEnable()
    {
        print("uuuuuuuuuuuuuuuuuuuuuuuuuuuuuuuuuuuuuu");
    }
    public void Close()
    {
        foreach (GameObject obj in this.objs)
        {
            obj.SetActive(false);
        }
    }

    public void OpenWorldSelection()
    {
        this.Close();
    }

    public void OpenMenu()
    {
        this.Close();
        this.menuScriptRef.Open(0f);
    }

    public void OpenUpgrade()
    {

        Debug.Log("SelectedLevel " + SelectedLevel + " stats " + levelButtonsCreatorRef.lvlButtons[SelectedLevel - 1].isLock);
        // SelectedLevel is 1-based and must be at least 1: level 4 checks lvlButtons[3], and an
        // isLock of 0 means unlocked.
        if (levelButtonsCreatorRef.lvlButtons[SelectedLevel - 1].isLock == 0)
        {
            this.Close();
            this.upgradeScriptRef.Open();

        }
    }
}
