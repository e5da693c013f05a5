/*
 * Counts bugs reported through a RegisterBug message and keeps this object across scene loads.
 */
using UnityEngine;

public class BugReport : MonoBehaviour {
    public int bugCount = 0;

    // Use this for initialization
	void Start () {
        DontDestroyOnLoad(this);
	}
	
    void RegisterBug() {
        bugCount++;    
    }
}
