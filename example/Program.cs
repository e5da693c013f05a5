// Plays the Unity player's part: builds the levels that the editor's scenes would hold, runs the frames,
// and turns typed lines into keys, menu clicks and physics contacts.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	static Sprite blank = new Sprite { name = "blank" };

	static void Main() {
		Start();
		Console.WriteLine(Screen());
		// Prints the screen once per command, after that command's frames have run; the loop ends
		// at end of input or once Application.quit is set, for example by a menu exit.
		for (string line; !Application.quit && (line = Console.ReadLine()) != null; Console.WriteLine(Screen()))
			Command(line);
	}

	public static void Start() {
		// Reset comes first so that a replay, such as each test's fresh start, begins with an
		// empty scene, time 0 and no held axes. The layer names must be set before LoadLevel
		// builds level 0, and the builder must be registered before LoadLevel calls it.
		Application.Reset();
		LayerMask.layers = new[] { "Default", "Ground" };
		Application.levelBuilder = Build;
		Application.LoadLevel(0);
		// One frame runs here so that the intro scripts get their Awake and Start calls before the
		// first screen is printed.
		Application.Frame();
	}

	public static void Command(string line) {
		var word = line.Split(' ');
		// The second word names a method that SendMessage calls, including private ones, on the
		// IntroMenu scripts, for example "click NewGameBtn_Click".
		if (word[0] == "click") GameObject.Find("IntroMenu").SendMessage(word[1]);
		// An axis value stays set until another hold command replaces it, so "hold Horizontal 1"
		// keeps pushing on every later frame.
		if (word[0] == "hold") Input.axes[word[1]] = float.Parse(word[2]);
		if (word[0] == "press") Input.Press(word[1]);
		if (word[0] == "enter") Enter(GameObject.Find(word[1]));
		// Every command runs at least one frame, which lets a press become a down button and an
		// enter take effect. The wait command converts seconds to frames: "wait 6" gives 6 / 0.02
		// = 300 frames, and "wait 0.02" gives one. Rounding absorbs the float error in 0.02f.
		for (int i = word[0] == "wait" ? (int)Math.Round(float.Parse(word[1]) / Time.unscaledDeltaTime) : 1; i > 0; i--)
			Application.Frame();
	}

	// The physics contact of Player with the object.
	static void Enter(GameObject o) {
		var player = GameObject.Find("Player");
		var c = o.GetComponent<Collider2D>();
		// A disabled collider makes no contact at all, so neither message is sent.
		if (!c.enabled) return;
		// A trigger collider gets the Player's collider as its argument, while a solid one gets a
		// Collision2D that names the Player.
		if (c.isTrigger) o.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
		else o.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = player });
	}

	public static string Screen() {
		// Produces output such as `level 1 t=0.04 Player(2,1.5):blank "W" ♪Music`. Only enabled
		// renderers on active objects are listed.
		var s = "level " + Application.loadedLevel + " t=" + Time.time.ToString("0.00");
		foreach (var r in UnityEngine.Object.FindObjectsOfType<Renderer>()) {
			var sr = r as SpriteRenderer;
			// The Sky has a plain Renderer, not a SpriteRenderer, so it is listed with its
			// position and no sprite name.
			if (r.enabled) s += " " + r.name + "(" + r.transform.position.x.ToString("0.##") + "," + r.transform.position.y.ToString("0.##") + ")" + (sr == null ? "" : ":" + sr.sprite.name);
		}
		foreach (var t in UnityEngine.Object.FindObjectsOfType<Text>()) s += " \"" + t.text + "\"";
		foreach (var a in UnityEngine.Object.FindObjectsOfType<AudioSource>())
			if (a.isPlaying) s += " ♪" + a.name;
		return s;
	}

	/// <summary>
	/// Level 0 is the menu and level 3 the end screen. Any other number builds the short level
	/// reached from level 1's door, which sets levelNumber 2.
	/// </summary>
	static void Build(int level) {
		if (level == 0) {
			new GameObject("IntroMenu").AddComponent<IntroMenu>();
			new GameObject("BugReport").AddComponent<BugReport>();
			var music = new GameObject("Music").AddComponent<AudioSource>();
			music.Play();
			music.gameObject.AddComponent<KeepPlaying>();
		} else if (level == 3) {
			var result = new GameObject("Result");
			result.AddComponent<Text>();
			result.AddComponent<BugSubmit>();
		} else if (level == 1) {
			Level("Welcome!%Find the key, open the door.");
			var sign = Make("Sign", 5, 1.5f, true, "NeedsReset").AddComponent<TextTrigger>();
			sign.text = "A sign.%Beware of bugs.";
			sign.triggerOnce = true;
			// The key is seen but solid rather than a trigger. Its kinematic Rigidbody2D makes
			// Physics2D.Step skip it, so gravity never moves it.
			var key = Make("Key", 8, 4, true, "NeedsReset", false);
			key.AddComponent<KeyTrigger>();
			key.AddComponent<SetResetLocation>();
			key.AddComponent<Rigidbody2D>().isKinematic = true;
			var door = Make("Door", 15, 2, true, "NeedsReset").AddComponent<DoorTrigger>();
			door.locked = door.changeLevel = true;
			door.levelNumber = 2;
			door.lockedSprite = new Sprite { name = "locked" };
			door.unlockedSprite = new Sprite { name = "open" };
			Make("Lock", 11, 1.5f, false).AddComponent<LockTrigger>().door = door.gameObject;
			var brokenLock = Make("BrokenLock", 13, 1.5f, false).AddComponent<LockTrigger>();
			brokenLock.door = door.gameObject;
			brokenLock.broken = true;
			brokenLock.lockTriggers = new List<GameObject> { Make("Bug", 26, 1.5f, false) };
			brokenLock.lockTriggers[0].AddComponent<BugTrigger>();
			Make("Spikes", 20, 1.5f, true, "NeedsReset").AddComponent<DeathTrigger>().text = "Ouch!";
			var pit = Make("Pit", 24, 1.5f, true, "NeedsReset");
			pit.AddComponent<DeathTrigger>().text = "";
			pit.AddComponent<HideTrigger>();
			var fireball = Make("Fireball", 30, 3, true, "NeedsReset");
			fireball.AddComponent<FireballMovement>();
			fireball.AddComponent<DeathTrigger>().text = "";
			// The fireball is an inactive template. FindObjectsOfType, SendMessage and frame calls
			// all skip inactive objects, so it stays idle.
			fireball.SetActive(false);
			var emitter = new GameObject("Emitter").AddComponent<FireballEmitter>();
			emitter.gameObject.AddComponent<AudioSource>();
			emitter.fireball = fireball;
			emitter.transform.position = new Vector3(30, 3, 0);
			// A 180 degree turn about z, as AngleAxis builds it in these stubs, maps +x onto -x.
			emitter.transform.rotation = Quaternion.AngleAxis(180, new Vector3(0, 0, 1));
			Make("Switch", 18, 1.5f, false).AddComponent<RemoteTrigger>().triggers = new List<GameObject> { sign.gameObject, key };
		} else {
			Level("");
			new GameObject("Intro").AddComponent<IntroText>().text = "Almost out.";
			Make("Exit", 30, 1.5f, false).AddComponent<ChangeLevelTrigger>().levelNumber = 3;
		}
	}

	// What levels 1 and 2 share: camera, sky, text box, settings, ground and player.
	static void Level(string startingComment) {
		var settings = new GameObject("LevelSettings").AddComponent<LevelSettings>();
		settings.startingComment = startingComment;
		settings.cameraGo = new GameObject("Main Camera");
		settings.cameraGo.AddComponent<Camera>();
		settings.skyGo = new GameObject("Sky");
		settings.skyGo.AddComponent<Renderer>();
		settings.textBoxGo = new GameObject("TextBox");
		settings.textBoxGo.AddComponent<AudioSource>();
		var value = new GameObject("TextBoxValue");
		value.AddComponent<Text>();
		value.transform.parent = settings.textBoxGo.transform;
		// The ground's box spans x 0 to 32 and y 0 to 1: position 16 and 0.5, with half of scale
		// 32 by 1. Its top at y 1 is where the Player's box bottom rests.
		var ground = Make("Ground", 16, 0.5f, true, "Untagged", false);
		ground.transform.localScale = new Vector3(32, 1, 1);
		// "Ground" is index 1 in the layer list that Start sets, so a mask of 1 << 1 = 2 selects
		// it in Physics2D.Linecast.
		ground.layer = LayerMask.NameToLayer("Ground");
		var player = new GameObject("Player") { tag = "NeedsReset" };
		// The Player's box is 1 by 1, so at y 1.5 its bottom is at 1.0, exactly on the ground's
		// top.
		player.transform.position = new Vector3(2, 1.5f, 0);
		player.AddComponent<SpriteRenderer>().sprite = blank;
		// The Player gets two AudioSources. Tests read index 0 for the jump sound.
		player.AddComponent<AudioSource>();
		player.AddComponent<AudioSource>();
		player.AddComponent<Animator>();
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<PolygonCollider2D>();
		player.AddComponent<PlayerState>();
		player.AddComponent<SetResetLocation>();
		player.AddComponent<PlayerControl>();
		for (int i = 0; i < 3; i++) {
			// This yields groundCheck, groundCheck2 and groundCheck3.
			var check = new GameObject(i == 0 ? "groundCheck" : "groundCheck" + (i + 1)).transform;
			check.parent = player.transform;
			// With i = 0, 1 and 2, x is -0.4, 0 and 0.4. At y -0.6 the checks sit at 0.9 in world
			// space while the Player stands at 1.5, inside the ground box from 0 to 1.
			check.localPosition = new Vector3(0.4f * i - 0.4f, -0.6f, 0);
		}
	}

	// An object at (x, y) with a collider, a trigger unless said otherwise; what is seen gets a blank sprite.
	static GameObject Make(string name, float x, float y, bool seen, string tag = "Untagged", bool trigger = true) {
		var o = new GameObject(name) { tag = tag };
		o.transform.position = new Vector3(x, y, 0);
		if (seen) o.AddComponent<SpriteRenderer>().sprite = blank;
		o.AddComponent<Collider2D>().isTrigger = trigger;
		return o;
	}
}
