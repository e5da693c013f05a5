using UnityEngine;

public class FireballMovement : MonoBehaviour {
	public float speed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Moves along local +x, so the emitter's rotation sets the flight direction.
		transform.position += transform.rotation * new Vector3(1.0f, 0.0f, 0.0f)*speed*Time.deltaTime;

		//simply deatroying the object makes the bullet vanish off screen
		if(transform.position.x > 40.0f || transform.position.x < -40.0f || transform.position.y > 40.0f || transform.position.y < -40.0f){
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Reached by name through SendMessage when the level resets.
	/// </summary>
	public void ResetLevel(){
		Destroy(gameObject);
	}
}
