/*
 * Puts the selected world's texture on this renderer's material; world 1 takes index 0.
 */
using UnityEngine;

public class changeTexture : MonoBehaviour
{
    public Texture2D[] worldTextures;

    public void changeMyTexture()
    {
        GetComponent<Renderer>().material.mainTexture = worldTextures[SelectWorld_BM.selectedWorld - 1];
    }
}
