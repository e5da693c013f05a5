/*
 * Records the position at Awake; a level reset moves the object back there and stops its 2D body.
 */
using UnityEngine;

public class SetResetLocation : MonoBehaviour, IResetLevel {
	public Vector3 startLocation;
	// Use this for initialization
	void Awake () {
		startLocation = transform.position;
	}

	public void ResetLevel() {
		Debug.Log ("SetResetLocation");
		transform.position = startLocation;
		rigidbody2D.velocity = Vector2.zero;
	}
}
