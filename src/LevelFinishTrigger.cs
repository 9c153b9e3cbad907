/*
 * Finish-line trigger: when the collider named BikeCollisionBody enters, it reports completion
 * once, using its own position as the effects position. isEditor chooses whether
 * LevelEditorController or GameController is notified, and each one's isLevelCompleted flag stops
 * repeated reports.
 */
using UnityEngine;

public class LevelFinishTrigger : MonoBehaviour
{
    public bool isEditor = false;
    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerEnter2D(Collider2D colInfo)
    {

        if (isEditor)
        {
            if (colInfo.name == "BikeCollisionBody")
            {
                if (!LevelEditorController.isLevelCompleted)
                {
                    // In tutorial help mode, reaching the finish advances the help step instead of
                    // completing the level.
                    if (Tutorialhelp.Obj && Tutorialhelp.HelpMode)
                    {
                        Tutorialhelp.Helpcount++;
                        Tutorialhelp.Obj.Nexthelp();
                    }
                    else
                    {
                        LevelEditorController.NotifyLevelComplete(transform.position);
                    }
                }
            }
        }
        else
        {


            if (colInfo.name == "BikeCollisionBody")
            {
                if (!GameController.isLevelCompleted)
                    GameController.NotifyLevelComplete(transform.position);
            }
        }

    }
}
