/*
 * Open activates this object once the given delay has passed, through Invoke.
 */
using UnityEngine;

public class Menu_BikeMaster : MonoBehaviour
{
    public void Open(float delay)
    {
        Invoke("Show", delay);
    }

    void Show()
    {
        gameObject.SetActive(true);
    }
}
