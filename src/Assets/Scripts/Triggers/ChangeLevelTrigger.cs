/*
 * Loads the scene numbered levelNumber when an object named Player enters.
 */
using UnityEngine;

public class ChangeLevelTrigger : MonoBehaviour {

	public int levelNumber;
	
	void OnTriggerEnter2D(Collider2D other){
		if(other.name=="Player"){
			Application.LoadLevel(levelNumber);
		}
	}
}
