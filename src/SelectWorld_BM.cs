/*
 * Controls the world selection panel: enabling it replays entry animations, and its methods close
 * it before opening the level selection or the menu. The chosen world lives in the static
 * selectedWorld, default 1, which other classes also write.
 */
using UnityEngine;

public class SelectWorld_BM : MonoBehaviour {
	public Menu_BikeMaster menuScriptRef;
	public LevelSelection_BikeMaster lvlSelection;
	
	public GameObject[] objectsType1,objectsType2,objectsType3;

	private float val = 1000f;
	public  static int selectedWorld = 1;
	public static SelectWorld_BM obj ;


	// Use this for initialization
	void Start () {
	
			
	}
	void Awake()
	{
	obj=this;
	}

	void OnEnable()
	{
		foreach(GameObject val1 in objectsType1)
		{
			iTween.Stop(val1);
			// Each object starts 1000 units above its place and drops back in 0.5 s after a 0.2 s
			// delay.
			iTween.MoveFrom(val1,iTween.Hash("y",val1.transform.position.y+val,"time",0.5f,"delay",0.2f));	
		}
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
	
	
	public void OpenLevelSelection(int woldNumber)
	{
	Close();
		selectedWorld = woldNumber;
		lvlSelection.Open();
	}
		
	public void OpenMenu()
		{
		
				Close();
				menuScriptRef.Open(0f);
		}
	
}
