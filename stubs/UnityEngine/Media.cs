// Stands in for the Unity engine: sound, animation and rendering keep what is set on them; nothing is played or drawn.
using System.Collections.Generic;

namespace UnityEngine {
	public class AudioSource : Component {
		public bool isPlaying;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Animator : Component {
		public Dictionary<string, object> values = new Dictionary<string, object>();

		public void SetBool(string name, bool value) { values[name] = value; }
		public void SetFloat(string name, float value) { values[name] = value; }
		public void SetTrigger(string name) { values[name] = true; }
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material sharedMaterial = new Material();
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	// Blank placeholder art.
	public class Sprite : Object {
	}

	public class Material : Object {
		public Vector2 mainTextureScale = new Vector2(1, 1);
	}

	public class Camera : Component {
		public float orthographicSize = 5;
	}

	public static class RenderSettings {
		public static Color ambientLight;
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}
}
