/*
 * Whenever enabled, numbers each button from 1 and locks those past the selected world's saved
 * unlock count, then has each redraw its sprite.
 */
using UnityEngine;

public class LevelButtonsCreator_BM : MonoBehaviour
{
    public Sprite[] _sprits;
    public LevelSObject[] lvlButtons;

    void OnEnable()
    {
        int levelsUnlocked = PlayerPrefs.GetInt(StoreManager.LevelsData[SelectWorld_BM.selectedWorld - 1]);
        for (int i = 0; i < lvlButtons.Length; i++)
        {
            lvlButtons[i].levelsBtnCreatorRef = this;
            lvlButtons[i].lvlNumber.text = (i + 1).ToString();
            // With 3 levels unlocked, buttons 0 to 2 open and the rest lock.
            lvlButtons[i].isLock = i < levelsUnlocked ? 0 : 1;
            lvlButtons[i].UpdateSprite();
        }
    }
}
