using UnityEngine;

public class IntroMenu : MonoBehaviour {

	// Use this for initialization
	void Awake () {

		RenderSettings.ambientLight = Color.white;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void NewGameBtn_Click(){
		Application.LoadLevel (1);
	}

	public void ExitGameBtn_Click() {
		Application.Quit();
	}
}
