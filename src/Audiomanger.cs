/*
 * Keeps the last awakened instance in Obj; Levelfailsound plays the fail clip once on this
 * object's AudioSource.
 */
using UnityEngine;

public class Audiomanger : MonoBehaviour
{
    public static Audiomanger Obj;
    public AudioClip levelFailClip;

    void Awake()
    {
        Obj = this;
    }

    public void Levelfailsound()
    {
        GetComponent<AudioSource>().PlayOneShot(levelFailClip);
    }
}
