// Stands in for the Unity engine: the player's loop, time, input and the log, written from what the game's scripts call.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Application {
		// How each level is built: the start registers it, as Unity's build settings list the scenes.
		public static System.Action<int> levelBuilder;
		public static int loadedLevel;
		public static bool quit;

		/// <summary>
		/// Builds the new level at once; Unity loads it at the end of the frame.
		/// </summary>
		public static void LoadLevel(int index) {
			GameObject.scene.RemoveAll(o => !o.keep);
			loadedLevel = index;
			levelBuilder(index);
		}

		public static void Quit() {
			quit = true;
		}

		// A fresh engine, as when the player starts.
		public static void Reset() {
			GameObject.scene.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			Input.axes.Clear();
			quit = false;
		}

		// One frame of the player loop, 0.02 s unscaled.
		public static void Frame() {
			Input.Next();
			Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			var scripts = Object.FindObjectsOfType<MonoBehaviour>();
			foreach (var b in scripts)
				if (!b.awake) { b.awake = true; b.Call("Awake"); }
			foreach (var b in scripts)
				if (!b.started) { b.started = true; b.Call("Start"); }
			if (Time.timeScale > 0) {
				foreach (var b in scripts) b.Call("FixedUpdate");
				Physics2D.Step();
			}
			foreach (var b in scripts) b.Call("Update");
		}
	}

	public static class Time {
		public static float time, deltaTime, timeScale = 1, unscaledDeltaTime = 0.02f;
	}

	public static class Input {
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		static HashSet<string> pressed = new HashSet<string>(), down = new HashSet<string>();

		public static float GetAxisRaw(string axisName) {
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}

		public static bool GetButtonDown(string buttonName) {
			return down.Contains(buttonName);
		}

		// The button is down in the next frame.
		public static void Press(string buttonName) {
			pressed.Add(buttonName);
		}

		internal static void Next() {
			down = pressed;
			pressed = new HashSet<string>();
		}
	}

	public static class Debug {
		public static void Log(object message) {
			System.Console.WriteLine(message);
		}
	}
}
