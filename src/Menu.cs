/*
 * Two static values, a sky number and a level distance, shared by scripts.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
    public static int skyboxnumber;
    public static int lvldistance;
}
