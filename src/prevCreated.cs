/*
 * Two static values for level editing, a flag and a level name, shared by scripts.
 */
using UnityEngine;

public class prevCreated : MonoBehaviour
{
    public static bool lvledit;
    public static string overwriteLevelName;
}
