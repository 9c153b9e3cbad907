/*
 * Startnow tweens this object's local position on the axis named by Axisname to Valuetomove.
 * Nothing moves until Startnow is called.
 */
using UnityEngine;

public class Simplemove: MonoBehaviour {

	public float Valuetomove;
	public float delayvalue;
	public string Axisname="x";
	public float timetofinish=1.0f;
	// Use this for initialization
	void Start () {
		
	}
	
	public void Startnow () {
		iTween.MoveTo(gameObject,iTween.Hash(Axisname,Valuetomove,"time",timetofinish,"delay",delayvalue,"islocal",true));
	}
}
