/*
 * Shows the level-complete panel and records the result in PlayerPrefs. Start unlocks the next
 * level of the selected world when the finished level was the newest one unlocked. Start also
 * hides the three buttons and the bike controls. OnEnable runs a coroutine that pulses the stars
 * and then reveals the Home, Retry and Next buttons. Open is the entry point: it enables the
 * panel, sets the status to "Levelcomplete", registers with BackNavController and grants 1000
 * coins. It then writes the star result using the static StarCount, which other code sets before
 * Open runs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelComplte_BikeMaster : MonoBehaviour
{
	
	public GameObject[] objectsType1;
	public GameObject[] objectsType2;
	public GameObject[] objectsType3;
	public GameObject[] objectsType4;
	public GameObject[] objectsType5;
	public GameObject[] objectsType6;

    /// <summary>
    /// Number of stars earned on the finished level; ShowStarsData treats 3 or more as three stars,
    /// 2 as two and anything lower as one.
    /// </summary>
    public static int StarCount = 3;

    public GameObject dailyChallangeObject;
    public UnityEngine.UI.Text textToShow;
	public UnityEngine.UI.Image StuntPic;
    public GameObject[] Lv_stars;
    public GameObject NextBtn;
    public GameObject RetryBtn;
    public GameObject HomeBtn;
    Sprite Spr1;

    public Toggle canShare;

    float val=200;
    string[] BadgeNames = new string[]{"Good Job!","Exciting Drive!","You did it!"};

    /// <summary>
    /// Highest level count per world; the unlock step in Start never raises the stored unlock count
    /// past this.
    /// </summary>
    int MaxLevelNo = 40;
    // Use this for initialization
    void Start()
    {
        // The stored value is the number of unlocked levels, so this is true only when the
        // one-based number of the finished level equals it. For example, with levelToLoad 4 and a
        // stored 5, 4+1 == 5 and 5 < 40, so the stored count becomes 6.
        if ((LevelsManager.levelToLoad + 1 ==  PlayerPrefs.GetInt(StoreManager.LevelsData[SelectWorld_BM.selectedWorld -1])))
        {
            if ((LevelsManager.levelToLoad + 1 < MaxLevelNo))
            {
                int tempCount = PlayerPrefs.GetInt(StoreManager.LevelsData[SelectWorld_BM.selectedWorld - 1]);
                tempCount++;
                PlayerPrefs.SetInt(StoreManager.LevelsData[SelectWorld_BM.selectedWorld - 1], tempCount);
            }
        }
        // The buttons start hidden; activateBtns shows them again after the star animation.
        NextBtn.gameObject.SetActive(false);
        HomeBtn.gameObject.SetActive(false);
        RetryBtn.gameObject.SetActive(false);
        if (RBike.obj)
        {
            RBike.obj.HideControls();
        }
		
    }

    void OnEnable()
    {
        // The coroutine needs Lv_stars to hold at least three entries and the three buttons to be
        // assigned.
        StartCoroutine(activateBtns());
        GameController.savepoint = Vector3.one;

        if (Audiomanger.Obj)
        {
            Audiomanger.Obj.Levelfailsound();
        }

    }
    /// <summary>
    /// Each star is scaled up and then back down. The first star settles at 0.89 and the other two
    /// at 0.65, staggered 0.3 s apart. After that, Home and Retry appear at 1 s and Next appears
    /// 0.8 s later.
    /// </summary>
    IEnumerator activateBtns()
    {


        iTween.ScaleTo(Lv_stars[0], iTween.Hash("x", 4.5f, "y", 4.5f, "time", 0.3, "delay", 0.1f, "isLocal", true, "easeType", iTween.EaseType.easeOutBack));
        iTween.ScaleTo(Lv_stars[0], iTween.Hash("x", 0.89f, "y", 0.89f, "time", 0.3, "delay", 0.2f, "isLocal", true, "easeType", iTween.EaseType.easeOutBack));

        iTween.ScaleTo(Lv_stars[1], iTween.Hash("x", 4.2f, "y", 4.2f, "time", 0.3f, "delay", 0.4f, "isLocal", true, "easeType", iTween.EaseType.easeOutBack));
        iTween.ScaleTo(Lv_stars[1], iTween.Hash("x", 0.65f, "y", 0.65f, "time", 0.3f, "delay", 0.5f, "isLocal", true, "easeType", iTween.EaseType.easeOutBack));

        iTween.ScaleTo(Lv_stars[2], iTween.Hash("x", 4.2f, "y", 4.2f, "time", 0.3, "delay", 0.7f, "isLocal", true, "easeType", iTween.EaseType.easeOutBack));
        iTween.ScaleTo(Lv_stars[2], iTween.Hash("x", 0.65f, "y", 0.65f, "time", 0.3, "delay", 0.8f, "isLocal", true, "easeType", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(1f);


        HomeBtn.gameObject.SetActive(true);
        iTween.ScaleFrom(HomeBtn, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f, "delay", 0f, "isLocal", true, "easeType", iTween.EaseType.easeOutElastic));
        RetryBtn.gameObject.SetActive(true);
        iTween.ScaleFrom(RetryBtn, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f, "delay", 0f, "isLocal", true, "easeType", iTween.EaseType.easeOutElastic));
        yield return new WaitForSeconds(.8f);
      
        NextBtn.gameObject.SetActive(true);
        iTween.ScaleFrom(NextBtn, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f, "delay", 0f, "isLocal", true, "easeType", iTween.EaseType.easeOutElastic));

    }

    /// <summary>
    /// Picks one of the three badge texts at random (Range with ints excludes the upper bound) and
    /// pops in every objectsType6 object from ten times its scale.
    /// </summary>
    void Anim2()
    {
       textToShow.text = BadgeNames[UnityEngine.Random.Range(0, BadgeNames.Length)];
        foreach (GameObject anim in objectsType6)
        {
            anim.SetActive(true);
            iTween.ScaleFrom(anim, iTween.Hash("Scale", Vector3.one*10, "time", 0.2f, "delay", 0, "easeType", iTween.EaseType.easeInOutBack));
        }
    }

    /// <summary>
    /// Restores normal time in case the game was paused or slowed before the panel closed.
    /// </summary>
    public void Close()
    {
        gameObject.SetActive(false);
		Time.timeScale = 1;
    }

 

    /// <summary>
    /// Clears the editor's completed flag before returning to the edit scene, so the finish trigger
    /// can report again.
    /// </summary>
    public void RetryLevelEditor()
    {
        LevelEditorController.isLevelCompleted = false;
        MainView.mee.gotoEditScene();
        Close();
    }


    public void Open()
    {
        gameObject.SetActive(true);
        // True on levels 5, 10, 15 and so on, where the share toggle is switched on.
        if ((LevelSelection_BikeMaster.SelectedLevel % 5 == 0) && (LevelSelection_BikeMaster.SelectedLevel != 1))
        {
            if (canShare)
            {
                canShare.isOn = true;
            }

        }
        if (GameController.Instance)
        {
            GameController.Instance.Gamestatus = "Levelcomplete";
        }
		// Called before the coins and stars are saved, so back navigation knows about this page
		// first.
		UpdatePageStatus ();
        StoreManager.AddCoins(1000, false);
        ShowStarsData();
        // SavetheGame has no body, so this delayed call has no effect yet.
        Invoke("SavetheGame", 0.1f);

    }

    void SavetheGame()

    {



    }



    public void Replay()
    {
        Close();
        Application.LoadLevel(Application.loadedLevel);
    }
    public void GoHome()
    {
        SceneManager.LoadSceneAsync("MainMenu");
        GameController.totalFails = 0;
        BS_Menu.isNextLevelClicked = false;
    }

    /// <summary>
    /// Sets the menu to open on page 1 and flags a next-level request for BS_Menu, then loads
    /// MainMenu.
    /// </summary>
    public void NextLevel()
    {
		Debug.Log("next  button clicked...."+canShare.isOn);
		AllMenuController_BikeMaster.startwithPage = 1;
        GameController.starsCollected = 0;
        SceneManager.LoadSceneAsync("MainMenu");
        GameController.totalFails = 0;
        BS_Menu.isNextLevelClicked = true;
		Debug.Log("next  button clicked....");
    }

    public void Shareit()
    {

    }

	/// <summary>
	/// Loads the menu only if the status is already "Levelcomplete", then sets the status and the
	/// next-level flag.
	/// </summary>
	public void backClose()
	{
		if(GameController.Instance.Gamestatus == "Levelcomplete")
		{
			SceneManager.LoadSceneAsync("MainMenu");
		}
		GameController.Instance.Gamestatus = "Levelcomplete";
		BS_Menu.isNextLevelClicked = true;
	}

	public void UpdatePageStatus()
	{
		Debug.Log("-- UpdatePageStatus "+BackNavController.pageNavigationStr);
		// Removing the handler before adding it keeps repeated calls from subscribing checkBack
		// twice.
		BackNavController.backfunctionEvent -= checkBack;
		BackNavController.backfunctionEvent +=checkBack;
		// Appends this object's name to the navigation string only once. Because the check is a
		// substring match, a page whose name is contained in another page's name counts as already
		// present.
		if(!BackNavController.pageNavigationStr.Contains(this.name))
		{
			BackNavController.pageNavigationStr = BackNavController.pageNavigationStr + "_" + this.name;
			BackNavController.Instance.Checklist(this.gameObject);
			Debug.Log(" add this Name " + this.name);
		}
		Debug.Log("-- After Updating Status "+BackNavController.pageNavigationStr);
	}

	void checkBack()
	{

		if(gameObject.activeSelf)
		{
		}
	}

	/// <summary>
	/// The per-world stars string holds one digit per level, indexed by levelToLoad. This method
	/// hides every star object, then shows as many as earned and stores the digit back.
	/// </summary>
	public void ShowStarsData()
	{
		for(int counter = 0; counter < Lv_stars.Length; counter++)
		{
			Lv_stars[counter].SetActive(false);
		}

		string getVal= "";
        Debug.Log("StarCount:======" + StarCount);
      
        if (StarCount >= 3)
        {
            char[] ResultVAl1 = PlayerPrefs.GetString(StoreManager.LevelStarsData[SelectWorld_BM.selectedWorld - 1]).ToCharArray();

            if (LevelsManager.levelToLoad >= 0)
            {

                // Three stars are written unconditionally, since nothing can be higher.
                ResultVAl1[LevelsManager.levelToLoad] = '3';
                for (int counter0 = 0; counter0 < 3; counter0++)
                {
                    Lv_stars[counter0].SetActive(true);
                }
            }
            getVal = string.Empty;
            for (int counter3 = 0; counter3 < ResultVAl1.Length; counter3++)
            {
                getVal += ResultVAl1[counter3];
            }
            PlayerPrefs.SetString(StoreManager.LevelStarsData[SelectWorld_BM.selectedWorld - 1], getVal);

        } else if (StarCount >= 2)
        {
            char[] ResultVAl1 = PlayerPrefs.GetString(StoreManager.LevelStarsData[SelectWorld_BM.selectedWorld - 1]).ToCharArray();
            // The stored digit is parsed so that only a lower value is replaced. For example,
            // "3100" with levelToLoad 1 and StarCount 2 becomes "3200", while a stored '3' stays.
            int tempVal = int.Parse(ResultVAl1[LevelsManager.levelToLoad].ToString());
            if (tempVal < 2)
            {
                ResultVAl1[LevelsManager.levelToLoad] = '2';
            }
            for (int counter0 = 0; counter0 < 2; counter0++)
            {
                Lv_stars[counter0].SetActive(true);
            }


            getVal = string.Empty;
            for (int counter3 = 0; counter3 < ResultVAl1.Length; counter3++)
            {
                getVal += ResultVAl1[counter3];
            }
            PlayerPrefs.SetString(StoreManager.LevelStarsData[SelectWorld_BM.selectedWorld - 1], getVal);
        }
        else
        {
            char[] ResultVAl1 = PlayerPrefs.GetString(StoreManager.LevelStarsData[SelectWorld_BM.selectedWorld - 1]).ToCharArray();
            // A string too short for this level is saved back unchanged, though one star is still
            // shown.
            if (ResultVAl1.Length > LevelsManager.levelToLoad)
            {
                int tempVal = int.Parse(ResultVAl1[LevelsManager.levelToLoad].ToString());
                if (tempVal < 1)
                {
                    ResultVAl1[LevelsManager.levelToLoad] = '1';
                }
            }
            getVal = string.Empty;
            for (int counter4 = 0; counter4 < ResultVAl1.Length; counter4++)
            {
                getVal += ResultVAl1[counter4];
            }

            for (int counter3 = 0; counter3 < 1; counter3++)
            {
                Lv_stars[counter3].SetActive(true);
            }
            PlayerPrefs.SetString(StoreManager.LevelStarsData[SelectWorld_BM.selectedWorld - 1], getVal);
        }

    }

}
