/*
 * Drives a paged level-selection screen from mouse clicks. Each frame, a left-button press is
 * tested against three screen-space GUITexture buttons found by name. movingLevels, from 1 to 5,
 * is the current page. Next and previous step it by one, slide the allLevelsIn container to that
 * page's fixed local x, and grow the matching dot while collapsing the others. Start grows dots1
 * to match the initial page 1.
 */
using UnityEngine;

public class SelectLevelNew : MonoBehaviour {
	public GameObject allLevelsIn;
	public GUITexture dots1, dots2, dots3, dots4, dots5;
	
	/// <summary>
	/// Current page, kept within 1..5 by the bounds checks in BtnClicks. Page n shows dots n and
	/// places allLevelsIn at the x used for n.
	/// </summary>
	public int movingLevels = 1;
	
	// Use this for initialization
	void Start () {
		iTween.ScaleTo(dots1.gameObject,iTween.Hash("x",0.01f,"y",0.014f,"time",0.3f,"delay",0,"easetype",iTween.EaseType.easeOutExpo));
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			BtnClicks(Input.mousePosition);	
		}
	}
	
	
	/// <summary>
	/// The button tests are independent ifs, so every button whose rectangle holds the point acts
	/// on the same click. Each GameObject.Find needs an object of that exact name with a GUITexture
	/// to exist, or the call throws.
	/// </summary>
	void BtnClicks(Vector2 position){
		
		if(GameObject.Find("backSelLevel").GetComponent<GUITexture>().GetScreenRect().Contains(position) ){
			Menu_Vallavex.MenuUp();
			Menu_Vallavex.levelSelectionDown();
			print("this is back btn");
		}
		if(GameObject.Find("nextSelLevel").GetComponent<GUITexture>().GetScreenRect().Contains(position) ){
			
			// Every dot but dots5 collapses at once (time 0). dots5 is left alone because at page
			// 5 the bounds check below blocks any change, and that dot must stay visible.
			iTween.ScaleTo(dots1.gameObject,iTween.Hash("x",0,"y",0,"time",0,"delay",0,"easetype",iTween.EaseType.easeOutExpo));
			iTween.ScaleTo(dots2.gameObject,iTween.Hash("x",0,"y",0,"time",0,"delay",0,"easetype",iTween.EaseType.easeOutExpo));
			iTween.ScaleTo(dots3.gameObject,iTween.Hash("x",0,"y",0,"time",0,"delay",0,"easetype",iTween.EaseType.easeOutExpo));
			iTween.ScaleTo(dots4.gameObject,iTween.Hash("x",0,"y",0,"time",0,"delay",0,"easetype",iTween.EaseType.easeOutExpo));
			
			// At page 5 the press does nothing beyond the collapse above. Otherwise, going from
			// page 2 to 3 for example, dots3 grows to 0.01 by 0.014 over 0.3 s, and allLevelsIn
			// slides to local x -0.613 over 0.8 s after a 0.05 s delay.
			if(movingLevels < 5){
				movingLevels++;
				if(movingLevels == 2){
					iTween.ScaleTo(dots2.gameObject,iTween.Hash("x",0.01f,"y",0.014f,"time",0.3f,"delay",0,"easetype",iTween.EaseType.easeOutExpo));
					iTween.MoveTo(allLevelsIn.gameObject,iTween.Hash("x",0.39f,"time",0.8f,"delay",0.05f,"easetype",iTween.EaseType.easeOutExpo,"islocal",true));
				}
				if(movingLevels == 3){
					iTween.ScaleTo(dots3.gameObject,iTween.Hash("x",0.01f,"y",0.014f,"time",0.3f,"delay",0,"easetype",iTween.EaseType.easeOutExpo));
					iTween.MoveTo(allLevelsIn.gameObject,iTween.Hash("x",-0.613f,"time",0.8f,"delay",0.05f,"easetype",iTween.EaseType.easeOutExpo,"islocal",true));
				}
				if(movingLevels == 4){
					iTween.ScaleTo(dots4.gameObject,iTween.Hash("x",0.01f,"y",0.014f,"time",0.3f,"delay",0,"easetype",iTween.EaseType.easeOutExpo));
					iTween.MoveTo(allLevelsIn.gameObject,iTween.Hash("x",-1.612f,"time",0.8f,"delay",0.05f,"easetype",iTween.EaseType.easeOutExpo,"islocal",true));
				}
				if(movingLevels == 5){
					iTween.ScaleTo(dots5.gameObject,iTween.Hash("x",0.01f,"y",0.014f,"time",0.3f,"delay",0,"easetype",iTween.EaseType.easeOutExpo));
					iTween.MoveTo(allLevelsIn.gameObject,iTween.Hash("x",-2.58f,"time",0.8f,"delay",0.05f,"easetype",iTween.EaseType.easeOutExpo,"islocal",true));
				}
				print("this is nextSelLevel btn 1 : "+movingLevels);
			}
		}
		if(GameObject.Find("prevSelLevel").GetComponent<GUITexture>().GetScreenRect().Contains(position) ){
			
			// Mirror of next: every dot but dots1 collapses, since at page 1 nothing below runs
			// and dots1 must stay shown.
			iTween.ScaleTo(dots2.gameObject,iTween.Hash("x",0,"y",0,"time",0,"delay",0,"easetype",iTween.EaseType.easeOutExpo));
			iTween.ScaleTo(dots3.gameObject,iTween.Hash("x",0,"y",0,"time",0,"delay",0,"easetype",iTween.EaseType.easeOutExpo));
			iTween.ScaleTo(dots4.gameObject,iTween.Hash("x",0,"y",0,"time",0,"delay",0,"easetype",iTween.EaseType.easeOutExpo));
			iTween.ScaleTo(dots5.gameObject,iTween.Hash("x",0,"y",0,"time",0,"delay",0,"easetype",iTween.EaseType.easeOutExpo));
			
			// Page 1 is the floor. Going from page 2 to 1, for example, grows dots1 and moves
			// allLevelsIn back to local x 1.39. No branch for page 5 is needed because a decrement
			// cannot reach it.
			if(movingLevels > 1){
				movingLevels--;
				if(movingLevels == 1){
					iTween.ScaleTo(dots1.gameObject,iTween.Hash("x",0.01f,"y",0.014f,"time",0.3f,"delay",0,"easetype",iTween.EaseType.easeOutExpo));
					iTween.MoveTo(allLevelsIn.gameObject,iTween.Hash("x",1.39f,"time",0.8f,"delay",0.05f,"easetype",iTween.EaseType.easeOutExpo,"islocal",true));
				}
				if(movingLevels == 2){
					iTween.ScaleTo(dots2.gameObject,iTween.Hash("x",0.01f,"y",0.014f,"time",0.3f,"delay",0,"easetype",iTween.EaseType.easeOutExpo));
					iTween.MoveTo(allLevelsIn.gameObject,iTween.Hash("x",0.39f,"time",0.8f,"delay",0.05f,"easetype",iTween.EaseType.easeOutExpo,"islocal",true));
				}
				if(movingLevels == 3){
					iTween.ScaleTo(dots3.gameObject,iTween.Hash("x",0.01f,"y",0.014f,"time",0.3f,"delay",0,"easetype",iTween.EaseType.easeOutExpo));
					iTween.MoveTo(allLevelsIn.gameObject,iTween.Hash("x",-0.613f,"time",0.8f,"delay",0.05f,"easetype",iTween.EaseType.easeOutExpo,"islocal",true));
				}
				if(movingLevels == 4){
					iTween.ScaleTo(dots4.gameObject,iTween.Hash("x",0.01f,"y",0.014f,"time",0.3f,"delay",0,"easetype",iTween.EaseType.easeOutExpo));
					iTween.MoveTo(allLevelsIn.gameObject,iTween.Hash("x",-1.612f,"time",0.8f,"delay",0.05f,"easetype",iTween.EaseType.easeOutExpo,"islocal",true));
				}
				print("this is prevSelLevel btn : "+movingLevels);
			}
		}
		
	}
}
