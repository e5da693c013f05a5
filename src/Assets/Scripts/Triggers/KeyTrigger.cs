/*
 * A key the Player collects by touching it, through either a trigger or a solid collision;
 * collecting sends GiveKey and hides and disables the key. Trigger lets physics move its body; a
 * level reset shows it and makes it kinematic again.
 */
using UnityEngine;

public class KeyTrigger : MonoBehaviour, IResetLevel, ITrigger {

	void OnTriggerEnter2D(Collider2D other){
		if(other.name=="Player"){
			other.SendMessage("GiveKey");
			
			renderer.enabled = false;
			collider2D.enabled = false;
		}
	}

	void OnCollisionEnter2D(Collision2D coll) {
		GameObject other = coll.gameObject;
		if(other.name=="Player"){
			other.SendMessage("GiveKey");
			
			renderer.enabled = false;
			collider2D.enabled = false;
		}
	}

	public void Trigger() {
		Debug.Log("Trigger");
		rigidbody2D.isKinematic = false;
	}

	public void ResetLevel() {
		renderer.enabled = true;
		collider2D.enabled = true;
		rigidbody2D.isKinematic = true;
	}

}
