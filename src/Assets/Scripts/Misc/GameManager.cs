/*
 * Static helpers that send comment display and level resets to the LevelSettings component, which
 * is looked up by object name on every call.
 */
using UnityEngine;

public class GameManager {

	public static void DisplayComment(string comment, float duration, bool pause=false, bool reset_level=false){
		LevelSettings ls = getLevelSettings ();
		// An empty comment opens no text box, so a requested reset happens at once rather than
		// when the box closes.
		if (comment.Length > 0) {
			ls.showComment(comment,duration,pause,reset_level);		
		} else if (reset_level) {
			ResetLevel();
		}
	}

	public static void ResetLevel() {
		GameObject[] objs = GameObject.FindGameObjectsWithTag("NeedsReset");
		
		foreach (GameObject obj in objs) {
			// Each object tagged NeedsReset receives a ResetLevel message on any of its scripts
			// that define it.
			obj.SendMessage("ResetLevel");
		}
	}

	public static bool WillReset() {
		return getLevelSettings().comment_reset_level;	
	}

	public static bool IsPausing() {
		return getLevelSettings().comment_pausing;	
	}

	public static LevelSettings getLevelSettings(){
		return GameObject.Find ("LevelSettings").GetComponent<LevelSettings>();
	}
}
