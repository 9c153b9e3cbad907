/*
 * Holds the ride's shared statics and hands level completion to the level complete page;
 * NotifyLevelComplete goes through Instance, so this object must have woken and have
 * lvlCompleteScriptRef set.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
    public static GameController Instance;
    public static Vector3 savepoint = Vector3.one;
    public static int totalFails;
    public static int starsCollected;
    public static bool isLevelCompleted;

    public string Gamestatus = "";
    public LevelComplte_BikeMaster lvlCompleteScriptRef;

    void Awake()
    {
        Instance = this;
        isLevelCompleted = false;
    }

    public static void NotifyLevelComplete(Vector3 position)
    {
        Debug.Log("level complete at " + position);
        isLevelCompleted = true;
        Instance.lvlCompleteScriptRef.Open();
    }
}
