/*
 * Shows one help step at a time: Nexthelp activates the step at Helpcount and hides every other,
 * and an index outside the array hides them all.
 */
using UnityEngine;

public class Tutorialhelp : MonoBehaviour
{
    public static Tutorialhelp Obj;
    public static bool HelpMode;
    public static int Helpcount;
    public GameObject[] helpSteps;

    void Awake()
    {
        Obj = this;
    }

    public void Nexthelp()
    {
        for (int i = 0; i < helpSteps.Length; i++)
        {
            helpSteps[i].SetActive(i == Helpcount);
        }
    }
}
