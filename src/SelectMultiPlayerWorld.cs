/*
 * Runs a multiplayer world panel. Opening it replays entry animations and refreshes a free cash
 * button whose label and visibility come from PlayerPrefs. A claim bumps a stored counter, clears
 * the pending flag and stamps the time, which hides the button for a day. The navigation methods
 * deactivate this panel before opening the menu or the world selection.
 */
using UnityEngine;

public class SelectMultiPlayerWorld : MonoBehaviour {
	public Menu_BikeMaster menuScriptRef;
	public SelectWorld_BM selectWorldRef;
	public GameObject[] objectsType1,objectsType2,objectsType3;

	private float val = 1000f;
	public static int[] PayToPlay = new int[]{2000,5000,10000};

	public UnityEngine.UI.Text FreeCashText;
	public static SelectMultiPlayerWorld Instance;

	void Start () {
		Instance = this;
		SetFreeCashProperties ();
	}

	/// <summary>
	/// The label reads Claim while IsGameInstalling exists, and Free Cash otherwise. With a stamp
	/// 20 hours old the button's parent is hidden; at 30 hours, or with no stamp at all, it is
	/// shown.
	/// </summary>
	public void SetFreeCashProperties()
	{
		//setting free cash text
		if (PlayerPrefs.HasKey ("IsGameInstalling")) {
			FreeCashText.text = "Claim";
		} else {
			FreeCashText.text = "Free Cash";
		}

		//if available or not
		if (PlayerPrefs.HasKey ("FreeCashAddedTime"))
		{
			// Hides the free cash button for 24 hours after the last claim. The time stamp is
			// written and parsed in the invariant culture's format, whatever the device's language.
			if (System.DateTime.Now.Subtract (System.DateTime.Parse (PlayerPrefs.GetString ("FreeCashAddedTime"), System.Globalization.CultureInfo.InvariantCulture)).TotalHours < 24.0f)
			{
				FreeCashText.transform.parent.gameObject.SetActive (false);
			}
			else
			{
				FreeCashText.transform.parent.gameObject.SetActive (true);
			}
		}
		else
		{
			FreeCashText.transform.parent.gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// OnEnable runs before Start on first activation, so the free cash state is refreshed here as
	/// well as in Start.
	/// </summary>
	void OnEnable()
	{
		SetFreeCashProperties ();

		foreach(GameObject val1 in objectsType1)
		{
			iTween.Stop(val1);
			iTween.MoveFrom(val1,iTween.Hash("y",val1.transform.position.y+val,"time",0.5f,"delay",0.5f));	
		}
		// Staggers the scale-in: the first object starts after 0.2 s, the second after 0.3 s, the
		// third after 0.4 s.
		float val3 = 0.2f;
		foreach(GameObject val1 in objectsType2)
		{
			iTween.Stop(val1);
			iTween.ScaleFrom(val1,iTween.Hash("Scale",Vector3.zero,"time",0.4f,"delay",val3));
			val3 = val3+0.1f;
		}
		foreach(GameObject val1 in objectsType3)
		{
			iTween.Stop(val1);
			iTween.FadeFrom(val1,iTween.Hash("a",0f,"time",1f));
		}
	}
		public void Close()
		{
			gameObject.SetActive(false);
		}
		
		public void Open()
		{
			gameObject.SetActive(true);
		}
		
	public void OpenMenu()
		{
		
				Close();
				menuScriptRef.Open(0f);
		}
	
	
		public void OpenWoldSelection()
		{
			Close();
			selectWorldRef.Open();
		}
	

	public void SelectWorld(int worldNo)
	{
		SelectWorld_BM.selectedWorld = worldNo;
	}

	public void GetFreeCash()
	{
		// A claim counts only while IsGameInstalling exists. Deleting that key makes further calls
		// do nothing until it is set again.
		if (PlayerPrefs.HasKey ("IsGameInstalling")) {
			
			int tempCash = PlayerPrefs.GetInt ("CurrentFreeCashGame", 0);
			tempCash++;
			PlayerPrefs.SetInt ("CurrentFreeCashGame", tempCash);

			PlayerPrefs.DeleteKey ("IsGameInstalling");
			PlayerPrefs.SetString ("FreeCashAddedTime",System.DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture));
			SetFreeCashProperties ();
		}
	}
	
}
