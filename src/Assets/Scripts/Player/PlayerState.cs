/*
 * Holds the player's key flag, set by a GiveKey message and cleared on level reset.
 */
using UnityEngine;

public class PlayerState : MonoBehaviour, IResetLevel {
	public bool hasKey = false;
	
	void GiveKey() {
		hasKey = true;
	}
	
	public void ResetLevel(){
		Debug.Log ("PlayerState");
		hasKey = false;
	}
}
