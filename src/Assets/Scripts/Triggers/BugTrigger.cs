/*
 * Reports one bug to the BugReport object the first time anything enters; later entries are
 * ignored.
 */
using UnityEngine;

public class BugTrigger : MonoBehaviour, ITrigger {
	bool triggered = false;

	void OnTriggerEnter2D(Collider2D other) {
		Trigger();
	}

	public void Trigger(){
		if (!triggered) {
			triggered = true;
			GameObject.Find("BugReport").SendMessage("RegisterBug");
		}
	}
}
