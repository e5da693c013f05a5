/*
 * Fits the camera and sky to the level size, sets 2D gravity and runs the comment text box.
 * showComment splits text on '%' into pages, UpdateComment types one character per frame and then
 * counts down the page's duration, and SkipToNextComment moves to the next non-empty page or hides
 * the box. Hiding restores the time scale and, if the comment asked for it, resets the level
 * through GameManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSettings : MonoBehaviour {

	public GameObject cameraGo;
	public GameObject skyGo;
	public GameObject textBoxGo;

	public int width = 32;
	public int height = 32;

	[HideInInspector]
	public string[] comment_txt = new string[]{};

	[HideInInspector]
    public float comment_duration;
	[HideInInspector]
    public float comment_timer;
	int comment_index;
	int comment_char_count;

	public bool comment_reset_level;
	[HideInInspector]
	public bool comment_pausing;

	[HideInInspector]
    public Text textCp;

	public string startingComment = string.Empty;
	public float startingCommentDuration = 2.0f;
	public bool startingCommentPause = true;

	public float gravity = -50f;

	void Awake(){
		// Integer division: width 32 centers at 16, and an odd width 33 also gives 16.
		cameraGo.transform.position = new Vector3 (width/2, height/2, -10);
		cameraGo.camera.orthographicSize = height/2;
		skyGo.transform.position = new Vector3 (width/2, height/2, 0);
		skyGo.transform.localScale = new Vector3 (width, height, 1);
		skyGo.renderer.sharedMaterial.mainTextureScale = new Vector2 (width, height);
		textCp = GameObject.Find ("TextBoxValue").GetComponent<Text>();

		Physics2D.gravity = Vector2.up * gravity;
		RenderSettings.ambientLight = Color.white;
		textBoxGo.SetActive (false);
		
		// Runs last so textCp is already found; an empty startingComment opens no box.
		GameManager.DisplayComment (startingComment,startingCommentDuration,startingCommentPause);
	}

	// Update is called once per frame
	void Update () {
		UpdateComment ();
	}

	void UpdateComment(){

		if(comment_timer>0.0f){
        	// Guards against an index past the last page; an empty current page does nothing.
        	if(comment_index<comment_txt.Length){
            	if(comment_txt[comment_index].Length>0){

            	if(comment_char_count < comment_txt [comment_index].Length) {
                textCp.text += comment_txt [comment_index] [comment_char_count];
                comment_char_count++;
            } else {
                textBoxGo.audio.Stop();
                // Unscaled time keeps the countdown running while a paused comment has set
                // timeScale to 0.
                comment_timer -= Time.unscaledDeltaTime;
            }
        
            // Skip also works while a page is still typing and jumps to the next page.
            if(comment_timer<=0.0f || Input.GetButtonDown("Skip")){
                //comment is reset, go for next comment if any
				SkipToNextComment();
				}
				}
        }
       }
	}

	public void SkipToNextComment(){
		comment_index++;
        if(comment_txt.Length>comment_index){
        	// Empty pages, such as those from "a%%b" or a trailing '%', are skipped by recursing.
        	if(comment_txt[comment_index].Length==0){
            	SkipToNextComment();
			}else{
        		comment_char_count=0;
				comment_timer = comment_duration;
				textCp.text = string.Empty;
				textBoxGo.audio.Play();
			}
        }else{
        	HideComment();
     	}
	}

	void HideComment(){
		textBoxGo.audio.Stop ();
		textBoxGo.SetActive (false);
		Time.timeScale = 1.0f;

		//potentially reset the level
		if (comment_reset_level) {
			GameManager.ResetLevel ();
		}

		comment_pausing = false;
		comment_reset_level = false;
	}

	public void showComment(string comment, float duration, bool pause, bool reset_level){
		comment_index = 0;
		comment_char_count = 0;
		comment_duration = duration;
		comment_timer = comment_duration;
		// Split always returns at least one element, so index 0 below is valid even for an empty
		// comment.
		comment_txt = comment.Split('%');
		textCp.text = string.Empty;

		textBoxGo.SetActive (true);
		textBoxGo.audio.Play ();

		comment_pausing = pause;
		comment_reset_level = reset_level;

		if(comment_txt[comment_index].Length==0){
				SkipToNextComment();
		}

		if (pause) {
			// Freezes scaled time until HideComment sets it back to 1.
			Time.timeScale = 0.0f;		
		}
	}
}
