/*
 * Hides this object's renderer on Awake so the trigger area is invisible during play.
 */
using UnityEngine;

public class HideTrigger : MonoBehaviour {

	void Awake () {
		renderer.enabled = false;
	}
}
