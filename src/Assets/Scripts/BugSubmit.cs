/*
 * Shows the persistent BugReport object's bug count in this Text, then replaces it with a
 * thank-you line three seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class BugSubmit : MonoBehaviour {
  float changeTime;

	// Use this for initialization
  void Start () {
    var br = GameObject.Find ("BugReport").GetComponent<BugReport> ();
    var bugString = "You found " + br.bugCount + " bugs.";
    var textCp = GetComponent<Text> ();
    textCp.text = bugString;
    changeTime = Time.time + 3.0f;
  }
	
	// Update is called once per frame
	void Update () {
    // Once the deadline passes, the text is reassigned every frame.
    if(changeTime < Time.time) {
      var textCp = GetComponent<Text> ();
      textCp.text = "Thanks for playing";
    }

	}
}
