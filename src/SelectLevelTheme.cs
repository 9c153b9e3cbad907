/*
 * Handles clicks on a theme and distance selection screen by polling the left mouse button and
 * testing the point against GUITexture buttons found by name. The 250, 500 and 1000 buttons act as
 * a single-choice group: the clicked one takes its selected texture and the other two their reset
 * textures. The back, start and five theme buttons only print a message.
 */
using UnityEngine;

public class SelectLevelTheme : MonoBehaviour {
	/// <summary>
	/// Indexed 0, 1 and 2 for 250Mts, 500Mts and 1000Mts. Both arrays need at least three entries,
	/// or the distance buttons throw.
	/// </summary>
	public Texture2D[] selectedTex;
	public Texture2D[] resetTex;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			BtnClicks(Input.mousePosition);	
		}
	}
	
	void BtnClicks(Vector2 position){
		if(GameObject.Find("backSelTheme").GetComponent<GUITexture>().GetScreenRect().Contains(position) ){
			print("this is select theme back btn");
		}
		// Clicking 500Mts, for instance, sets it to selectedTex[1] and resets 250Mts to
		// resetTex[0] and 1000Mts to resetTex[2]. After the click, only the pressed one of the
		// three shows as selected.
		if(GameObject.Find("250Mts").GetComponent<GUITexture>().GetScreenRect().Contains(position) ){
			GameObject.Find("250Mts").GetComponent<GUITexture>().texture = selectedTex[0];
			GameObject.Find("500Mts").GetComponent<GUITexture>().texture = resetTex[1];
			GameObject.Find("1000Mts").GetComponent<GUITexture>().texture = resetTex[2];
			print("this is 250 MTS btn");
		}
		if(GameObject.Find("500Mts").GetComponent<GUITexture>().GetScreenRect().Contains(position) ){
			GameObject.Find("500Mts").GetComponent<GUITexture>().texture = selectedTex[1];
			GameObject.Find("250Mts").GetComponent<GUITexture>().texture = resetTex[0];
			GameObject.Find("1000Mts").GetComponent<GUITexture>().texture = resetTex[2];
			print("this is 500 MTS btn");
		}
		if(GameObject.Find("1000Mts").GetComponent<GUITexture>().GetScreenRect().Contains(position) ){
			GameObject.Find("1000Mts").GetComponent<GUITexture>().texture = selectedTex[2];
			GameObject.Find("250Mts").GetComponent<GUITexture>().texture = resetTex[0];
			GameObject.Find("500Mts").GetComponent<GUITexture>().texture = resetTex[1];
			print("this is 1000 MTS btn");
		}
		if(GameObject.Find("enterNameSrart").GetComponent<GUITexture>().GetScreenRect().Contains(position) ){
			print("this is enterNameSrart btn");
		}
		
		if(GameObject.Find("iceTheme").GetComponent<GUITexture>().GetScreenRect().Contains(position) ){
			print("this is iceTheme btn");
		}
		if(GameObject.Find("nightTheme").GetComponent<GUITexture>().GetScreenRect().Contains(position) ){
			print("this is nightTheme btn");
		}
		if(GameObject.Find("skyTheme").GetComponent<GUITexture>().GetScreenRect().Contains(position) ){
			print("this is skyTheme btn");
		}
		if(GameObject.Find("fantasyTheme").GetComponent<GUITexture>().GetScreenRect().Contains(position) ){
			print("this is fantasyTheme btn");
		}
		if(GameObject.Find("desertTheme").GetComponent<GUITexture>().GetScreenRect().Contains(position) ){
			print("this is desertTheme btn");
		}
		
		
	}
}
