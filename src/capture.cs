/*
 * The photos live in a static list that outlives any instance; Mee is the last awakened instance,
 * and Resetcapture empties the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class capture : MonoBehaviour
{
    public static capture Mee;
    /// <summary>The photos taken, as PNG bytes.</summary>
    public static List<byte[]> Photosarray = new List<byte[]>();

    void Awake()
    {
        Mee = this;
    }

    public void Resetcapture()
    {
        Photosarray.Clear();
    }
}
