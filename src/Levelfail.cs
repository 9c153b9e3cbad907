/*
 * Runs the fail screen. World-space buttons are hit by a 3D raycast from targetCamera, and Home
 * and Replay are forwarded to LevelFail_BikeMaster. OnEnable hides the background for 0.5 s, plays
 * the attached audio, hides the pause button, sets the status to "Levelfail" and registers with
 * BackNavController. A static counter cycles with each fail, and ShowUnlockAllLevels alternates
 * between two offer texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class Levelfail : MonoBehaviour {

	public GameObject Titleobj;
	public GameObject Home;
	public GameObject Replay;
	public GameObject Bg;
    public Camera targetCamera;
    public LevelFail_BikeMaster levelFail_BMRef;
    public GameObject pauseBtn;
    public GameObject LevelFail_CamPic;
    public GameObject UnLockAllLevelsAndBikesPage;
    public Text UnlockAllBikesText;
    /// <summary>
    /// Static, so the count survives scene reloads; UpdatePageStatus cycles it through 1, 2, 0.
    /// </summary>
    static int LevelFailCount;
    RaycastHit hit = new RaycastHit();
    Sprite Spr1;

    public bool retryReady;
    int temp;
    public static Levelfail Instance;
	// Use this for initialization
	void Start ()
    {
        Instance = this;
        UnLockAllLevelsAndBikesPage.SetActive(false);
	}

  
    private void OnEnable(){

        Bg.SetActive(false);
        Invoke("Enablebg", 0.5f);
        // Adds an AudioSource when one is missing so the following Play call has a component; an
        // added source has no clip.
        if (!GetComponent<AudioSource>()) gameObject.AddComponent<AudioSource>();
        GetComponent<AudioSource>().Play();
        pauseBtn.SetActive(false);
        
        retryReady = false;
		UpdatePageStatus ();
        if (GameController.Instance)
        {
            GameController.Instance.Gamestatus = "Levelfail";
        }

    }
    void MakeretryReadyTrue()
    {
        retryReady = true;
    }
    void adddelay()
    {
    }
    void Enablebg()
    {
        Bg.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        // Only 3D colliders named "Home" or "Levelreplay" trigger actions; Physics.Raycast does
        // not hit 2D colliders.
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = targetCamera.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                Debug.Log("Fire");
                Debug.Log(hit.collider.name);
               
                if (hit.collider.name == "Home")
                {
                    Debug.Log("GO home");
                    // ScaleFrom starts the button at 1.2 times its size and shrinks it back as
                    // click feedback.
                    iTween.ScaleFrom(hit.transform.gameObject, iTween.Hash("scale", hit.transform.localScale * 1.2f, "time", 0.3f));
                   

                    levelFail_BMRef.GoHome();

                }
                else if (hit.collider.name == "Levelreplay")
                {
                    iTween.ScaleFrom(hit.transform.gameObject, iTween.Hash("scale", hit.transform.localScale * 1.2f, "time", 0.3f));
                    levelFail_BMRef.Replay();
                }
               
            }



        }



    }
    public void GoHome()
    {

        Debug.Log("GO home");
        iTween.ScaleFrom(Home, iTween.Hash("scale", Home.transform.localScale * 1.2f, "time", 0.3f));


        levelFail_BMRef.GoHome();


    }
    public void RestartGame()
    {
        iTween.ScaleFrom(Replay, iTween.Hash("scale", Replay.transform.localScale * 1.2f, "time", 0.3f));
        levelFail_BMRef.Replay();

    }

	public void backClose()
	{
		// The menu loads only when the status is already "Levelfail"; the status and next-level
		// flag are set afterwards.
		if(GameController.Instance.Gamestatus == "Levelfail")
		{
		 UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("MainMenu");
			
		}
		GameController.Instance.Gamestatus = "Levelfail";
		BS_Menu.isNextLevelClicked = true;

	}

	public void UpdatePageStatus()
	{
		Debug.Log("-- UpdatePageStatus "+BackNavController.pageNavigationStr);
		BackNavController.backfunctionEvent -= checkBack;
		BackNavController.backfunctionEvent +=checkBack;
		if(!BackNavController.pageNavigationStr.Contains(this.name))
		{
			BackNavController.pageNavigationStr = BackNavController.pageNavigationStr + "_" + this.name;
			BackNavController.Instance.Checklist(this.gameObject);
			Debug.Log(" add this Name " + this.name);
		}
		Debug.Log("-- After Updating Status "+BackNavController.pageNavigationStr);
        // For example, the third fail in a row brings the count to 3, and it resets to 0.
        LevelFailCount++;
        if (LevelFailCount == 3)
        {
            LevelFailCount = 0;
		}
	}

	void checkBack()
	{

		if(gameObject.activeSelf)
		{
		}
	}
    public void ShowUnlockAllLevels()
    {
        UnLockAllLevelsAndBikesPage.SetActive(true);
        // temp alternates the offer: 0 shows "Unlock All Levels", 1 shows "Unlock All Bikes", and
        // 2 is reset to 0 on the next call.
        if (temp > 1) temp = 0;

        if(temp==0)
        {
            temp++;
            UnlockAllBikesText.text = "Unlock All Levels";
        }
        else
        {
            temp++;
            UnlockAllBikesText.text = "Unlock All Bikes";
        }
    }
    public void HideUnlockAllLevels()
    {
        UnLockAllLevelsAndBikesPage.SetActive(false);
    }
    /// <summary>
    /// Only hides the unlock page; no purchase is made here.
    /// </summary>
    public void PurchaseAllLeveslAndBike()
    {
        HideUnlockAllLevels();
    }
}
