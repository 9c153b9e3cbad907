/*
 * Keeps the last awakened bike in obj; it can hide the control object or turn off its own object.
 */
using UnityEngine;

public class RBike : MonoBehaviour
{
    public static RBike obj;
    public GameObject controls;

    void Awake()
    {
        obj = this;
    }

    public void HideControls()
    {
        controls.SetActive(false);
    }

    public void ClearBikeSet()
    {
        gameObject.SetActive(false);
    }
}
