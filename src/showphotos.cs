using UnityEngine;
using UnityEngine.UI;

public class showphotos : MonoBehaviour {
	
	public Image[] Image = new Image[10];
	Texture2D[] Textures = new Texture2D[10];
	Sprite Spr1,Spr2,Spr3;
	// Use this for initialization
	void Start () {
		
	}
  public	void ShowImage()
	{

			// The last photo's sprite and texture are released before the new ones are made.
			Destroy(Spr1);
			Destroy(Textures[0]);
			Textures[0] = new Texture2D(Screen.width,Screen.height);
			// LoadImage resizes the texture to the decoded image, which replaces the screen-sized
			// initial dimensions.
			Textures[0].LoadImage(capture.Photosarray[0]); 
			// Uses the bottom-left half-width by half-height region, with its pivot at the
			// bottom-left corner.
			Spr1 = Sprite.Create(Textures[0], new Rect(0f , 0f, Screen.width/2, Screen.height/2), new Vector2(0f, 0f));
			Image[0].overrideSprite = Spr1;
		// The capture is reset only after its bytes are loaded.
		capture.Mee.Resetcapture ();
	}
}
