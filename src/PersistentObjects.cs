/*
 * The first instance to wake keeps its listed objects alive across scene loads. The static flag
 * makes every later instance destroy its own list, so reloading a scene doesn't create duplicates.
 */
using UnityEngine;

public class PersistentObjects : MonoBehaviour {
    public GameObject[] DontDestroyObjects;
    private static bool isExist = false;


    void Awake()
    {
        if (!isExist)
        {
            for (var i = 0; i < DontDestroyObjects.Length; i++)
            {
                DontDestroyOnLoad(DontDestroyObjects[i]);
            }
            isExist = true;
        }
        else
        {
            for (var i = 0; i < DontDestroyObjects.Length; i++)
            {
                Destroy(DontDestroyObjects[i]);
            }
        }
    }
}
