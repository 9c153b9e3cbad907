/*
 * Backs one world tile. It takes its number from a World_N object name, shows star progress or an
 * unlock cost, and toggles a lock overlay when BS_Menu raises WorldUnlockSetupEvent. A press on an
 * unlocked World tile records the world and asks BS_Menu to show its levels after a short delay.
 */
using UnityEngine;

public class selectingWorld : MonoBehaviour {
	
public	bool	isLocked;
public	int		WorldNo;
public	TextMesh Star_text;
	
	// Use this for initialization
	void Start () {
	
		if(this.gameObject.name.StartsWith("World") && !isLocked)
		{
			// A name such as World_3 yields 3. A name with no part after an underscore, or a
			// non-number there, throws.
			string[] split = this.gameObject.name.Split('_'); 
			WorldNo = int.Parse(split[1]);
		}
		
	}
	
	
	public void ShowStarsCount()
	{
	if(WorldNo==1)
		{
			Star_text.text = BS_Menu.Obj.TotalaStarCount[WorldNo - 1] + "/" + 45;	
		}
		else
		{
			// For example, with unlockWorld[2] at 30 and 25 stars in total, world 3 shows the
			// unlock cost instead of its count out of 45.
			if(BS_Menu.AllStarCount>=BS_Menu.unlockWorld[WorldNo-1])
			{
				Star_text.text = BS_Menu.Obj.TotalaStarCount[WorldNo - 1] + "/" + 45;	
			}
			else
			{
				Star_text.text ="Unlock with \n" + BS_Menu.unlockWorld[WorldNo-1]+" Stars";
				Star_text.characterSize=0.015f;
				
			}
		}
	}
	
	
	
	
	
	
	
	
	
public void CheckLocks()
	{
			Debug.Log("LevelData:="+PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wa_Unlocked,1));
		
			// Reads the stored unlocked count, defaulting to 1; world 1 is never locked.
			if(WorldNo <= (PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wa_Unlocked,1)) || WorldNo == 1)
			{
				isLocked=false;
			}
			else
			{
				isLocked=true;
			}
			
			
			
		GameObject Lock_N_Unlock_obj=transform.Find("Lock_N_Unlock").gameObject;
		
			if(isLocked==false)
			{
				Lock_N_Unlock_obj.SetActive(false);
			}
			else
			{
				Lock_N_Unlock_obj.SetActive(true);
			}
		
	}

	void OnMouseDown ()
	{
		BS_Menu.directClick = true;
	}
	
	void OnMouseUp () 
	{
		if(this.gameObject.name.StartsWith("World") && !isLocked)
		{
		Invoke("AfterMouseUp",0.2f);	
		}
	}
	
	/// <summary>
	/// directClick is re-read 0.2 s after release, so the click is acted on only if the flag is
	/// still true then.
	/// </summary>
	void AfterMouseUp()
	{
		if(BS_Menu.directClick)
		{
			SelectWorld_BM.selectedWorld = WorldNo;
			BS_Menu.Obj.ShowLevels();
		}
		
	}
	
	
	void OnEnable()
	{
		
		// Subscribing here and unsubscribing in OnDisable keeps inactive worlds from handling the
		// event.
		BS_Menu.WorldUnlockSetupEvent +=WorldUnlockSetupEventHandler;
		
	}

	void OnDisable()
	{
		BS_Menu.WorldUnlockSetupEvent -=WorldUnlockSetupEventHandler;
		
	}
	
	public void WorldUnlockSetupEventHandler() {
		CheckLocks();
	}
	
	void Update () {
	
	}
}
