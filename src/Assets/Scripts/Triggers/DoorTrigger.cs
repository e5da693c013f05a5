/*
 * A door that is solid and shows lockedSprite while locked, and becomes a trigger with
 * unlockedSprite while unlocked. The Player passing through an unlocked door loads levelNumber
 * when changeLevel is set.
 */
using UnityEngine;

public class DoorTrigger : MonoBehaviour, IResetLevel {

	public int levelNumber;
	public bool changeLevel = false;

	public Sprite unlockedSprite;
	public Sprite lockedSprite;
	public bool locked = false;
	bool defaultLockState;

	// Use this for initialization
	void Start () {
		// The inspector lock state is remembered here so ResetLevel can restore it.
		defaultLockState = locked;
		if (locked) {
			Lock ();
		} else {
			Unlock();
		}
	}
	
	void Lock(){
		locked = true;
			collider2D.isTrigger = false;
			SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
			spriteRenderer.sprite = lockedSprite;
	}

	void Unlock(){
		locked = false;
		collider2D.isTrigger = true;
		SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = unlockedSprite;
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if(other.name=="Player" && !locked){
			if(changeLevel) {
				Application.LoadLevel(levelNumber);
			}
		}
	}

	public void ResetLevel() {
		// Acts only when the lock state has changed since Start.
		if (locked != defaultLockState) {
			if (defaultLockState) {
				Lock ();		
			} else {
				Unlock();
			}
		}
	}

}
