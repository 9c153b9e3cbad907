/*
 * Polls left clicks and tests them against named options-screen GUITextures, but only while
 * Menu_Vallavex.InOptionsActive is true. SetOptionBtn calls MenuUp and OptionsDown, SettingsBtn
 * calls OptionsDown and settingsPageUp, and the achievement and leaderboard tests do nothing.
 */
using UnityEngine;

public class SettingsBtns : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
   }
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			BtnClicksdown(Input.mousePosition);	
		}
	}
	
	void BtnClicksdown(Vector2 position){
		if(Menu_Vallavex.InOptionsActive) {
		if(GameObject.Find("SetOptionBtn").GetComponent<GUITexture>().GetScreenRect().Contains(position) ){
			Menu_Vallavex.MenuUp();
			Menu_Vallavex.OptionsDown();
		}
		if(GameObject.Find("SettingsBtn").GetComponent<GUITexture>().GetScreenRect().Contains(position) ){
			print("this  is settings button");
			Menu_Vallavex.OptionsDown();
			Menu_Vallavex.settingsPageUp();
		}
		if(GameObject.Find("AchivmentBtn").GetComponent<GUITexture>().GetScreenRect().Contains(position) ){
		}
		if(GameObject.Find("LeaderboardBtn").GetComponent<GUITexture>().GetScreenRect().Contains(position) ){
		}
		}
	}
}
