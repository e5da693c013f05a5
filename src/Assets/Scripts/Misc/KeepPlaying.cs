using UnityEngine;

public class KeepPlaying : MonoBehaviour {
	// Use this for initialization
	void Start () {
    	DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
