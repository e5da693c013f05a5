/*
 * Spawns a fireball at this object's position and rotation each time the timer exceeds period,
 * gives it the emitter's speed, and plays this object's audio.
 */
using UnityEngine;

public class FireballEmitter : MonoBehaviour {
	public GameObject fireball;
	public float speed = 8.0f;
	public float period = 1.0f;
	public float offset = 5.0f;
	float timer = 50.0f;

    // Use this for initialization
	void Start () {

		// Starting at offset staggers emitters: with offset 5 and period 1 the first shot fires on
		// the first frame.
		timer = offset;
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;

		if (timer > period) {
			GameObject projectile = (GameObject)Instantiate(fireball, transform.position, transform.rotation);
			projectile.GetComponent<FireballMovement>().speed = speed;
			timer = 0.0f;
			audio.Play();
		}
	}
}
