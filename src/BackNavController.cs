/*
 * Pages register in opening order. On a frame with Escape pressed, the back handlers fire first;
 * then the newest registered page that still exists and is active is removed and sent backClose.
 * Awake resets both statics, so each new instance starts with no handlers.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The back key: pages list themselves as they open, and Escape closes the last open one through its
/// backClose.
/// </summary>
public class BackNavController : MonoBehaviour
{
    public static BackNavController Instance;
    public static string pageNavigationStr = "";

    public delegate void backFunction();
    public static event backFunction backfunctionEvent;

    List<GameObject> pages = new List<GameObject>();

    void Awake()
    {
        Instance = this;
        pageNavigationStr = "";
        backfunctionEvent = null;
    }

    public void Checklist(GameObject page)
    {
        pages.Add(page);
    }

    void Update()
    {
        if (!Input.GetKeyDown(KeyCode.Escape))
        {
            return;
        }
        if (backfunctionEvent != null)
        {
            backfunctionEvent();
        }
        // Walks from the newest down; destroyed or inactive pages are skipped and stay listed, so
        // with A, B, C registered and C hidden, B closes.
        for (int i = pages.Count - 1; i >= 0; i--)
        {
            GameObject page = pages[i];
            if (page && page.activeSelf)
            {
                pages.RemoveAt(i);
                pageNavigationStr = pageNavigationStr.Replace("_" + page.name, "");
                page.SendMessage("backClose");
                return;
            }
        }
    }
}
