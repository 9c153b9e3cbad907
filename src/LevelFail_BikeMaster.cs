/*
 * Shows the fail panel: on enable it slides and scales its objects in, picks a random message and
 * plays the fail sound. Replay reloads the current scene, and GoHome loads MainMenu and resets the
 * fail count.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelFail_BikeMaster : MonoBehaviour {

    public GameObject[] objectsType1;
    public GameObject[] objectsType2;
    float val = 100;
    public Text textToShow;
    string[] failText = new string[] { "Try  again now!", "You Failed!", "Track Crash!", "Bike Busted!"};

    // Use this for initialization
    void OnEnable()
    {
        // Resets time scale so the iTween animations run at normal speed.
        Time.timeScale = 1;
        foreach (GameObject obj in objectsType1)
        {
            // Each objectsType1 object slides in from 100 units to the left.
            iTween.MoveFrom(obj, iTween.Hash("x", obj.transform.position.x - val, "time", 0.5f, "delay", 0f));
        }
        float temp = 0.5f;
        foreach (GameObject anim in objectsType2)
        {
            iTween.ScaleFrom(anim, iTween.Hash("Scale", Vector3.zero, "time", 1f, "delay", temp));
            // The growth is staggered, so objects start at 0.5 s, 0.7 s, 0.9 s and so on.
            temp += 0.2f;
        }
        textToShow.text = failText[Random.Range(0, failText.Length)];
        if (Audiomanger.Obj)
        {
            Audiomanger.Obj.Levelfailsound();
        }
    }

    public void Close()
    {
        gameObject.SetActive(false);
		Time.timeScale = 1;
    }
    public void Open()
    {
        gameObject.SetActive(true);
    }
    public void Replay()
    {
        Close();
        Application.LoadLevel(Application.loadedLevel);
    }
    public void GoHome()
    {
        SceneManager.LoadSceneAsync("MainMenu");
        GameController.totalFails = 0;
    }
}
