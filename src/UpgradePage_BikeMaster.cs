/*
 * Runs an upgrade menu panel in Unity. The panel hides itself in Awake, and Open and Close show or
 * hide it while swapping two sibling object sets. Each time it is enabled, two groups of objects
 * slide into place with iTween and a static visit counter goes up. Open also adds the panel to
 * BackNavController's navigation string and back event, schedules a delayed scan of lock states,
 * and may call into Android. Other methods start camera and bike tweens, flash a short effect, and
 * leave for level selection or load the game scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UpgradePage_BikeMaster : MonoBehaviour
{
    public LevelSelection_BikeMaster lvlSelctionScript = null;
    public Menu_BikeMaster menuScriptRef = null;
    public UpgradeController_BM upgradeCtrScriptRef = null;

    public GameObject[] objectsType1 = null, objectsType2 = null;

    public GameObject bikeObjectRef = null;

    public GameObject set1, set2;
    public GameObject bikeUpgradeEffect = null;

    /// <summary>
    /// Set in Awake, so other code reaches the most recently awoken page.
    /// </summary>
    public static UpgradePage_BikeMaster instance = null;
    /// <summary>
    /// Downward offset, in world units, from which each objectsType2 item slides in.
    /// </summary>
    float val = 150f;
    private void OnEnable()
    {
        foreach (var item in objectsType1)
        {
            iTween.Stop(item);
            // MoveFrom starts each item 10 units above its current y and animates it back over 1.5
            // s. Stop first clears any tween left from an earlier enable.
            iTween.MoveFrom(item,
                  iTween.Hash("y", item.transform.position.y + 10, "time", 1.5f, "delay", 0f));
        }
        foreach (var item in objectsType2)
        {
            iTween.Stop(item);
            iTween.MoveFrom(item,
                  iTween.Hash("y", item.transform.position.y - val, "time", 1.5f, "delay", 0f));
        }
        bikeUpgradeVisits++;
    }
    /// <summary>
    /// Static, so the count outlives this instance. It goes up on every enable, including
    /// re-enables.
    /// </summary>
    public static int bikeUpgradeVisits = 0;
    void Awake()
    {
        instance = this;
        // Because the page starts inactive, OnEnable's tweens and visit count run only when Open
        // activates it.
        gameObject.SetActive(false);
    }
    public void Close()
    {
        gameObject.SetActive(false);
        set1.SetActive(true);
        set2.SetActive(false);
    }
    public void Open()
    {
        gameObject.SetActive(true);
        Debug.Log("Open Upgrade Page");

        set1.SetActive(false);
        set2.SetActive(true);
        UpdatePageStatus();
        Invoke("checkNow", 0.8f);
        // The static Android method is called only when KeyAd is 1, with the string argument "0".
        if (AndroidCall.Instance.KeyAd == 1)
        {
            AndroidCall.s_jo.CallStatic("TableScreenAd", "0");
            print("======选摩托车广告");
        }
    }

    public void refreshButtons()
    {
        Invoke("checkNow", 0.8f);
    }
    void checkNow()
    {
        bool unlockALL = true;
        Debug.Log("lengtht--------------- " + UpgradeController_BM.itemsLocksStatus.Length);
        for (int i = 0; i < UpgradeController_BM.itemsLocksStatus.Length; i++)
        {
            if (UpgradeController_BM.itemsLocksStatus[i] == 1)
            {
                unlockALL = false;
            }
        }

        
    }

    public void OpenLvlSelection()
    {
        Close();

        BS_Menu.Obj.ShowLevels();
    }
    public void GotoLevel(GameObject Go = null)
    {

        // The clicked object's collider is disabled only when the current item is locked and the
        // object has a Collider.
        if (upgradeCtrScriptRef.isItemLocked() && Go != null && Go.GetComponent<Collider>())
        {
            Go.GetComponent<Collider>().enabled = false;
        }
    }

    public void GotoLvlFromWC()
    {
        // Converts the 1-based selected level to the 0-based index that LevelsManager loads, e.g.
        // level 3 becomes 2.
        LevelsManager.levelToLoad = LevelSelection_BikeMaster.SelectedLevel - 1;
        SceneManager.LoadSceneAsync("InGameNew");
        FindObjectOfType<AllMenuController_BikeMaster>().LoadingObj.SetActive(true);
    }

    Vector3 targPos = Vector3.zero;
    Vector3 targRotation = Vector3.zero;
    public void moveCamTo(int i)
    {
        SetBikesRotation();
        iTween.Stop(Camera.main.gameObject);

        // Both tweens run for 1 s toward the targPos and targRotation fields.
        iTween.MoveTo(Camera.main.gameObject, iTween.Hash("position", targPos, "time", 1));
        iTween.RotateTo(Camera.main.gameObject, iTween.Hash("rotation", targRotation, "time", 1));
    }

    public void SetBikesRotation()
    {
        iTween.Stop(bikeObjectRef);
        if (SoundManager.obj)
        {
            SoundManager.obj.PlaySource1Clip(1);
        }

        bikeUpgradeEffect.SetActive(true);
        Invoke("hidebikeEffect", 1f);
    }
    void hidebikeEffect()
    {
        // Drops any other pending hide, so if several calls land within one second, the earliest
        // timer hides the effect.
        CancelInvoke("hidebikeEffect");
        bikeUpgradeEffect.SetActive(false);
    }

    public void AnimateBikeObject()
    {
        Debug.Log(" bef Complete");
        iTween.Stop(bikeObjectRef);
        Invoke("completeAnim", 1.1f);
    }

    public void completeAnim()
    {
        Debug.Log(" on Complete");
        iTween.Stop(bikeObjectRef);
    }

    public void backClose()
    {
        Close();
        BS_Menu.Obj.ShowLevels();
    }

    #region BackNavControll Systems
    public void UpdatePageStatus()
    {
        Debug.Log("-- UpdatePageStatus " + BackNavController.pageNavigationStr);

        // Removing before adding keeps checkBack subscribed once, however often the page opens.
        BackNavController.backfunctionEvent -= checkBack;
        BackNavController.backfunctionEvent += checkBack;

        // The name is appended with a "_" separator only if the string doesn't already contain it.
        // For example, "A" with name "B" becomes "A_B".
        if (!BackNavController.pageNavigationStr.Contains(name))
        {
            BackNavController.pageNavigationStr = BackNavController.pageNavigationStr + "_" + name;
            BackNavController.Instance.Checklist(gameObject);

            Debug.Log(" add this Name " + name);
        }

        Debug.Log("-- After Updating Status " + BackNavController.pageNavigationStr);
    }

    void checkBack()
    {
        // The back event reaches this handler even while the page is hidden, so it returns when
        // the page is inactive.
        if (!gameObject.activeSelf)
        {
            return;
        }
    }
    #endregion
}
