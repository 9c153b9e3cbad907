/*
 * Handles the end of a run in the level editor and user-level scenes. NotifyLevelFail and
 * NotifyLevelComplete raise static events, which the enabled instance handles with levelFailed and
 * levelCompleted after subscribing in OnEnable. A failure returns to the edit scene, except in
 * LEVEL_USERS, where the fail panel opens instead. A completion adds LvlScore to the stored total
 * score, plays sounds and opens the completion panel after 1.5 s. It also spawns particles at the
 * finish position and sets isLevelCompleted, which blocks the pause panel and further finish
 * reports.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LevelEditorController : MonoBehaviour
{

    #region delegate functions
    public delegate void LevelFail();
    /// <summary>
    /// Static so the finish trigger can raise it without a reference; the handlers run on whichever
    /// instance subscribed.
    /// </summary>
    public static event LevelFail levelFailEvent;

    public delegate void LevelComplete();
    public static event LevelComplete levelCompleteEvent;
    #endregion

    public static int TotalScore=0;
    /// <summary>
    /// Thirty entries, starting at 1000 and rising by 500 to 15500.
    /// </summary>
    public static int[] fixedscores = new int[] { 1000, 1500, 2000, 2500, 3000, 3500, 4000, 4500, 5000, 5500, 6000, 6500, 7000, 7500, 8000, 8500, 9000, 9500, 10000, 10500, 11000, 11500, 12000, 12500, 13000, 13500, 14000, 14500, 15000, 15500 };

    public static int[] levelscores = new int[] { 1000, 1500, 2000, 2500, 3000, 3500, 4000, 4500, 5000, 5500, 6000, 6500, 7000, 7500, 8000, 8500, 9000, 9500, 10000, 10500, 11000, 11500, 12000, 12500, 13000, 13500, 14000, 14500, 15000, 15500 };

    public static int starsCollected =0;



    public static Vector3 savepoint = Vector3.one;
    /// <summary>
    /// Set by StopCamera on completion and cleared in OnEnable and by the completion panel's editor
    /// retry.
    /// </summary>
    public static bool isLevelCompleted = false;
    public LevelFail_BikeMaster lvlFialScriptRef;
    public LevelComplte_BikeMaster lvlCompleteScriptRef;
    public Pause_BikeMaster pauseScriptRef;
    public publishPop_BM publishScriptRef;
	public static LevelEditorController instance;
   
    public GameObject GameOver;

    public Text [] summaryTxts;

    int flips;
    static Vector3 lcEffectsPos = Vector3.zero;
    int LvlScore;

    /// <summary>
    /// Horizontal offsets subtracted from the finish position to spread out the end effects;
    /// showLevelCompAnim reads only the first three.
    /// </summary>
    float[] zpos = new[] { 3.0f, 1.5f, 0f, 3f, 1.5f, 0f};
	// Use this for initialization
	void Start ()
    {
		instance = this;

    }


	void OnApplicationPause()
	{
		// The pause panel opens only while a run is still in progress.
		if(!isLevelCompleted &&  pauseScriptRef)
		{
			pauseScriptRef.Open ();
		}
	}

    private void OnEnable()
    {
        levelFailEvent += levelFailed;
        levelCompleteEvent += levelCompleted;
        isLevelCompleted = false;
    }

    private void OnDisable()
    {
        // Unsubscribing keeps the static events from calling handlers on a disabled or destroyed
        // controller.
        levelFailEvent -= levelFailed;
        levelCompleteEvent -= levelCompleted;
    }

    void levelFailed()
    {
        Debug.Log("-- level failed");
        // Outside LEVEL_USERS, the bike set is cleared and the editor reopens instead of showing a
        // fail panel.
        if (Application.loadedLevelName != "LEVEL_USERS")
        {
            RBike.obj.ClearBikeSet();
            MainView.mee.gotoEditScene();
        }
        else
        {
            lvlFialScriptRef.Open();
        }
        if (SoundManager.obj)
        {
            SoundManager.obj.StopBgM();
            SoundManager.obj.PlaySource1Clip(1,.5f);
            SoundManager.obj.stopBikeSound();
        }
    }
    void failRunActions()
    {
        

    }

    void levelCompleted()
    {
        Debug.Log("editor complete....");
        if (Application.loadedLevelName == "LEVEL_USERS")
        {
             DisplaySummary();
        }
        // LvlScore is set only by DisplaySummary in LEVEL_USERS; elsewhere it stays 0 and the
        // total is unchanged. For example, a stored 2000 with LvlScore 300 becomes 2300.
        TotalScore = PlayerPrefManager.getIntVal(PlayerPrefManager.totalScore, 0);
        TotalScore += LvlScore;
        PlayerPrefManager.setIntVal(PlayerPrefManager.totalScore, TotalScore);
       
            if(SoundManager.obj)
            {
                SoundManager.obj.StopBgM();
                SoundManager.obj.PlaySource1Clip(0,1);
            }
          
        // The delay lets the celebration effects play before the panel appears.
        lvlCompleteScriptRef.Invoke("Open", 1.5f);
        StartCoroutine(showLevelCompAnim());
        if (SoundManager.obj)
        {
            SoundManager.obj.PlaySource3Clip(0, 0, " no char sound");
        }
        StopCamera();
        int unlockedLevels = PlayerPrefManager.getIntVal(PlayerPrefManager.levelsUnlocked, 1);
       
        Debug.Log("--- totalLevelUnlocked" + unlockedLevels);

    }

    void DisplaySummary()
    {
        // Range with ints gives 100 to 499. The total line adds this score to the stored total,
        // matching what levelCompleted saves next.
        LvlScore = UnityEngine.Random.Range(100, 500);
        summaryTxts[0].text = "Level Score :   " + LvlScore;
        summaryTxts[1].text = "FLips :    " + 0;
        summaryTxts[2].text = "Total Score :   " + ((PlayerPrefManager.getIntVal(PlayerPrefManager.totalScore, 0)) + LvlScore );
    }



    void StopCamera()
    {
        isLevelCompleted = true;
    }
    /// <summary>
    /// Notifies the level fail.
    /// </summary>
    public static void NotifyLevelFail()
    {
        Debug.Log("Notifying level fail.. in level editor "+Application.loadedLevelName);
        // Raising the event requires at least one subscribed, enabled controller.
        levelFailEvent();
    }
    /// <summary>
    /// Notifies the level complete.
    /// </summary>
    /// <param name="position">Position.</param>
    public static void NotifyLevelComplete(Vector3 position)
    {
		// Stored before the event is raised so showLevelCompAnim can read it.
		lcEffectsPos = position;
        Debug.Log("pos to celebrate");
        levelCompleteEvent();

    }


    IEnumerator showLevelCompAnim()
    {
        GameObject eff = Instantiate(GameEffectsControler.instance.particleSystems[0]);
        // The first effect sits 3 units left and 3 units above the finish.
        eff.transform.position = lcEffectsPos- new Vector3( zpos[0],-3,0);
        // Three end effects spawn 0.5 s apart at offsets of 3, 1.5 and 0 units to the left.
        for(int i=0;i<3;i++)
        {
            eff = Instantiate(GameEffectsControler.instance.EndParticleEffects[i]);
            eff.transform.position = lcEffectsPos - new Vector3(zpos[i], 0, 0);
            yield return new WaitForSeconds(0.5f);
        }
    }

    public void moreGames()
    {
    }


    public void GoHome()
    {
        SceneManager.LoadSceneAsync("MainMenu");
    }

 

    public void CheckBack()
    {
        if (LevelParser.mee)
        {
            if(LevelParser.mee.loadingscreen.activeSelf)
            {
                return;
            }
        }
    }
    public void ShowPublish(string code)
    {
        // The panel is opened first, then given the code to display.
        publishScriptRef.Open();
        publishScriptRef.ShowPublishedCode(code);
    }
    public void Continue_UserLevel()
    { 
        // Sets the menu to open on page 2 before loading MainMenu.
        AllMenuController_BikeMaster.startwithPage = 2;
        SceneManager.LoadSceneAsync("MainMenu");
    }
}
