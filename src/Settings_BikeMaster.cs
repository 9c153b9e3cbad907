using UnityEngine;

public class Settings_BikeMaster : MonoBehaviour {

	public Menu_BikeMaster menuScriptRef;
	public GameObject[] objectsType3;
	private float val = 1000f;

	void OnEnable()
	{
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
		UpdatePageStatus();
	}

	public void OpenMenu()
	{

		Close();
		menuScriptRef.Open(0f);
	}
	public void backClose()
	{
		
		Close();
		menuScriptRef.Open(0f);
	}
	
	
	public void UpdatePageStatus()
	{
		Debug.Log("-- UpdatePageStatus "+BackNavController.pageNavigationStr);
		// Adds checkBack on every Open, once: the one added before is removed first.
		BackNavController.backfunctionEvent -= checkBack;
		BackNavController.backfunctionEvent +=checkBack;
		// The navigation string is page names, each prefixed by an underscore, like "_A_B". This
		// is a substring check, so a name contained in another page's name counts as present.
		if(!BackNavController.pageNavigationStr.Contains(this.name))//condition to check if list contains current page if not add it to the list
		{
			BackNavController.pageNavigationStr+= "_" +this.name;
			
			// Checklist is called only when the page is newly added.
			BackNavController.Instance.Checklist(this.gameObject);
			
			Debug.Log(" add this Name "+this.name);
		}		
		Debug.Log("-- After Updating Status "+BackNavController.pageNavigationStr);
	}
	
	private void checkBack() {
		if(this.gameObject.activeSelf) {
		}
	}
	
}
