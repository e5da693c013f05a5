/*
 * When the Player enters, sends a Trigger message to every object in the triggers list.
 */
using System.Collections.Generic;
using UnityEngine;

public class RemoteTrigger : MonoBehaviour {

	public List<GameObject> triggers;

	void OnTriggerEnter2D(Collider2D other){
		if(other.name=="Player"){
			foreach (GameObject trigger in triggers) {
				trigger.SendMessage("Trigger");
			}
		}
	}
}
