// Stands in for the Unity engine: objects, components and scripts, written from what the game's scripts call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		/// <summary>
		/// In this stub, components are copied with MemberwiseClone, so reference fields such as
		/// lists are shared with the original and child objects are not copied. Unity clones the
		/// whole hierarchy deeply.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var o = (GameObject)original;
			var copy = new GameObject(o.name + "(Clone)") { tag = o.tag, layer = o.layer };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = o.transform.localScale;
			foreach (var c in o.components)
				if (c != o.transform) copy.components.Add(c.CopyTo(copy));
			return copy;
		}

		/// <summary>
		/// The object leaves the scene at once in this stub. Unity destroys it only at the end of
		/// the frame, and the stub ignores any components passed in.
		/// </summary>
		public static void Destroy(Object obj) {
			GameObject.scene.Remove((GameObject)obj);
		}

		public static void DontDestroyOnLoad(Object target) {
			var c = target as Component;
			(c != null ? c.gameObject : (GameObject)target).keep = true;
		}

		// The components of this type on every active object.
		public static T[] FindObjectsOfType<T>() {
			return GameObject.scene.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToArray();
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool keep;
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf = true;
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && scene.Contains(this) && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() {
			return GetComponents<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() {
			return components.OfType<T>().ToArray();
		}

		// Calls the method, private ones too, on every script of an active object.
		public void SendMessage(string methodName, object value = null) {
			foreach (var b in GetComponents<MonoBehaviour>()) b.Call(methodName, value);
		}

		public static GameObject Find(string name) {
			return scene.Find(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return scene.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>() {
			return gameObject.GetComponents<T>();
		}

		public void SendMessage(string methodName, object value = null) {
			gameObject.SendMessage(methodName, value);
		}

		internal Component CopyTo(GameObject copy) {
			var c = (Component)MemberwiseClone();
			c.gameObject = copy;
			return c;
		}
	}

	public class MonoBehaviour : Component {
		internal bool awake, started;

		internal void Call(string method, object value = null) {
			var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && gameObject.activeInHierarchy) m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion localRotation;

		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }

		/// <summary>
		/// Unlike Unity, this stub only adds the parent's position and ignores the parent's
		/// rotation and scale; rotation likewise ignores the parent.
		/// </summary>
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Transform Find(string name) {
			var child = GameObject.scene.Find(o => o.transform.parent == this && o.name == name);
			return child == null ? null : child.transform;
		}
	}

	public class HideInInspector : System.Attribute {
	}
}
