/*
 * On Start, hides the loading object and opens the page startwithPage names: level selection, the
 * user levels page, or otherwise the refreshed main menu.
 */
using UnityEngine;

public class AllMenuController_BikeMaster : MonoBehaviour
{
    /// <summary>The page the menu scene opens with: 0 menu, 1 level selection, 2 user levels.</summary>
    public static int startwithPage = 0;
    public GameObject LoadingObj;
    public Menu_BikeMaster menuScriptRef;
    public GameObject userLevelsPage;

    void Start()
    {
        LoadingObj.SetActive(false);
        if (startwithPage == 1)
        {
            BS_Menu.Obj.ShowLevels();
        }
        else if (startwithPage == 2)
        {
            userLevelsPage.SetActive(true);
        }
        else
        {
            BS_Menu.Obj.ShowMenu();
            menuScriptRef.Open(0f);
        }
        // Reset, so a later menu load opens the main menu unless it is set again.
        startwithPage = 0;
    }
}
