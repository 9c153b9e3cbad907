/*
 * Only stores a string set in the Inspector; Start and Update are empty.
 */
using UnityEngine;

public class SetArabicTextExample : MonoBehaviour {

	public string text;

	

	void Start () {
	}

	void Update () {
	}
}
