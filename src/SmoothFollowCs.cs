/*
 * Keeps the last awakened instance in mee, with its rain and snow objects.
 */
using UnityEngine;

public class SmoothFollowCs : MonoBehaviour
{
    public static SmoothFollowCs mee;
    public GameObject RainParticles;
    public GameObject SnowParticles;

    void Awake()
    {
        mee = this;
    }
}
