using UnityEngine;

public class UpgradeController_BM : MonoBehaviour
{
    /// <summary>One entry a bike: 1 locked, 0 unlocked.</summary>
    public static int[] itemsLocksStatus = new int[] { 0, 1, 1 };
    public int shownItem;

    public bool isItemLocked()
    {
        return itemsLocksStatus[shownItem] == 1;
    }
}
