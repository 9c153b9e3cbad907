/*
 * Level selection page that hides itself at Start and is shown through Open. Open registers the
 * page with BackNavController and restores the saved selected level for the current world. It also
 * hides the unlock-all object once world 1 records 20 or more, and may request an Android ad.
 * Awake publishes the instance through the static obj field. Both back routes close the page and
 * reopen the main menu.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour
{
    public Menu_BikeMaster menuScriptRef;

    public GameObject Back;

    public static int selectedWorld = 2;
    // Use this for initialization
    void Start()
    {
        gameObject.SetActive(false);
    }
    public static LevelSelection obj;

    void Awake()
    {
        obj = this;
    }

    void OnEnable()
    {
        iTween.Stop(Back);
    }

    public GameObject UnlockAllLevelsObj;
    float val = 1000f;

    public void UnlockAllLevels()
    {
    }


    public void Close()
    {
        gameObject.SetActive(false);
    }

    public void Open()
    {
        gameObject.SetActive(true);
        UpdatePageStatus();

        // SelectWorld_BM.selectedWorld is 1-based, so world 1 reads the PlayerPrefs key at
        // LevelsData[0].
        LevelSelection_BikeMaster.SelectedLevel = PlayerPrefs.GetInt(StoreManager.LevelsData[SelectWorld_BM.selectedWorld - 1]);
        if (PlayerPrefs.GetInt(StoreManager.LevelsData[0]) >= 20)
        {

            UnlockAllLevelsObj.SetActive(false);
        }

        // The Android static method TableScreenAd is called with "0" only when KeyAd is 1.
        if (AndroidCall.Instance.KeyAd == 1)
        {
            AndroidCall.s_jo.CallStatic("TableScreenAd", "0");
            print("======首页广告");
        }
    }
    public void refreshButtons()
    {
        if (PlayerPrefs.GetInt(StoreManager.LevelsData[0]) >= 20)
        {

            UnlockAllLevelsObj.SetActive(false);
        }
    }
    public void OpenLevelSelection(int woldNumber)
    {
        Close();
        SelectWorld_BM.selectedWorld = woldNumber;


    }

    public void OpenMenu()
    {
        Close();
        BS_Menu.Obj.ShowMenu();

        menuScriptRef.Open(0f);
    }
    public void backClose()
    {
        Close();
        BS_Menu.Obj.ShowMenu();

        menuScriptRef.Open(0f);
    }
    public void UpdatePageStatus()
    {
        Debug.Log("-- UpdatePageStatus " + BackNavController.pageNavigationStr);
        // Removing the handler before adding it keeps checkBack subscribed once, however often the
        // page opens.
        BackNavController.backfunctionEvent -= checkBack;
        BackNavController.backfunctionEvent += checkBack;
        // pageNavigationStr is an underscore-joined trail of page names. This page is appended and
        // reported to Checklist only when its name is not already present.
        if (!BackNavController.pageNavigationStr.Contains(name))
        {
            BackNavController.pageNavigationStr += "_" + name;
            BackNavController.Instance.Checklist(gameObject);
        }

        BS_Menu.Obj.All_Levels.GetComponent<changeTexture>().changeMyTexture();
    }


    private void checkBack()
    {
        if (gameObject.activeSelf)
        {
        }
    }
}
