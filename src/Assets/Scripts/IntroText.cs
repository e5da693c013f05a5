/*
 * Shows its text as a GameManager comment for displayTime seconds when the scene starts.
 */
using UnityEngine;

public class IntroText : MonoBehaviour {

	public string text;
	public int displayTime = 3;

	void Start(){
		GameManager.DisplayComment (text, displayTime);
	}
}
