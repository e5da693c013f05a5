/*
 * Kills the player on contact and shows its text, with a level reset queued for when the text
 * closes. With triggerOnce, later hits skip the text; resetTrigger decides whether a level reset
 * re-arms it.
 */
using UnityEngine;

public class DeathTrigger : MonoBehaviour, ITrigger {

	public string text;
	public bool triggerOnce = false;
	public bool triggered = false;
	public float textDuration = 3f;
	public bool textPause = true;
	public bool resetTrigger = true;

	void OnTriggerEnter2D(Collider2D other){
		if(other.name=="Player"){
			Debug.Log("Player is dead.");
			
			PlayerControl playerControl = other.GetComponent<PlayerControl>();
			playerControl.killPlayer();

			Trigger();
		}
	}

	public void Trigger() {
		// The player has already been killed, so the reset must still run here without the text.
		if (triggerOnce && triggered) {
			GameManager.ResetLevel();
			return;		
		}
		GameManager.DisplayComment (text,textDuration,textPause,true);

		triggered = true;
	}

	public void ResetLevel() {
		if (resetTrigger) {
			triggered = false;
		}
	}
}
