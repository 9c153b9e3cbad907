/*
 * Each panel move is a half-second iTween tween of local y only. The static methods reach the
 * panels through obj, the last awakened instance, so one must exist first. The options pair also
 * records in InOptionsActive whether that panel is up.
 */
using UnityEngine;

/// <summary>
/// The GUITexture menus: each panel rises into view (local y 0) or drops below the screen (local y -1).
/// </summary>
public class Menu_Vallavex : MonoBehaviour
{
    public static bool InOptionsActive;
    static Menu_Vallavex obj;
    public GameObject menuPanel, levelSelectionPanel, optionsPanel, settingsPanel;

    void Awake()
    {
        obj = this;
    }

    static void Move(GameObject panel, float y)
    {
        iTween.MoveTo(panel, iTween.Hash("y", y, "time", 0.5f, "islocal", true));
    }

    public static void MenuUp()
    {
        Move(obj.menuPanel, 0);
    }

    public static void levelSelectionDown()
    {
        Move(obj.levelSelectionPanel, -1);
    }

    public static void OptionsUp()
    {
        Move(obj.optionsPanel, 0);
        InOptionsActive = true;
    }

    public static void OptionsDown()
    {
        Move(obj.optionsPanel, -1);
        InOptionsActive = false;
    }

    public static void settingsPageUp()
    {
        Move(obj.settingsPanel, 0);
    }

    public static void settingsPageDown()
    {
        Move(obj.settingsPanel, -1);
    }
}
