/*
 * Shows its text through GameManager when the Player enters or when triggered remotely.
 */
using UnityEngine;

public class TextTrigger : MonoBehaviour, IResetLevel, ITrigger {

	public string text;
	public bool textPause = false;
	/// <summary>
	/// With triggerOnce, repeats are blocked until resetTrigger lets a level reset re-arm the
	/// trigger.
	/// </summary>
	public bool triggerOnce = false;

	bool triggered = false;
	public float textDuration = 3.0f;
	public bool resetTrigger = true;

	void OnTriggerEnter2D(Collider2D other){
		if(other.name=="Player"){
			Trigger ();
		}
	}

	public void Trigger(){
		if (triggerOnce && triggered) {
			return;				
		}

		GameManager.DisplayComment(text,textDuration,textPause);
		// Disabling the collider stops repeat entries even without triggerOnce until a level
		// reset.
		collider2D.enabled = false;
		triggered = true;
	}

	public void ResetLevel() {
		if (resetTrigger) {
			collider2D.enabled = true;
			triggered = false;
		}
	}
}
