// A plain stand-in for the Unity engine, not Unity: the objects and components that the game's scripts
// use, with no rendering, physics or sound. Runtime.cs runs them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {

		// Copies a GameObject (or a Component's GameObject) into the scene; Awake runs at once.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			// Unlike Unity, only the object's own components are copied, not its children, and the
			// rotation argument is ignored.
			Component part = original as Component;
			GameObject source = part != null ? part.gameObject : (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			for (int i = 1; i < source.components.Count; i++)
				copy.components.Add(source.components[i].CopyTo(copy));
			copy.transform.position = position;
			foreach (Component c in copy.components.ToArray())
				Runtime.Call(c, "Awake");
			return part != null ? copy.components[source.components.IndexOf(part)] : copy;
		}

		// The object and its children leave the scene at the end of the frame.
		public static void Destroy (Object obj) {
			// Only a GameObject is destroyed here; Unity would also remove a Component passed in,
			// which this ignores.
			GameObject go = obj as GameObject;
			if (go == null || go.destroyed)
				return;
			go.destroyed = true;
			foreach (Transform child in go.transform.children)
				Destroy(child.gameObject);
		}
	}

	public class GameObject : Object {
		public string name;
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		internal bool destroyed;

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform>();
			Runtime.scene.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public static GameObject Find (string name) {
			return Runtime.scene.Find(go => go.name == name);
		}

		// Calls the method, private ones too, on each script of the object.
		public void SendMessage (string methodName, object value) {
			// A method that no script has is skipped silently, unlike Unity's default SendMessage,
			// which reports the missing receiver.
			foreach (Component c in components.ToArray())
				Runtime.Call(c, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}

		internal Component CopyTo (GameObject go) {
			Component c = (Component)MemberwiseClone();
			c.gameObject = go;
			return c;
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void StartCoroutine (IEnumerator routine) {
			Runtime.Run(this, routine);
		}

		public void StartCoroutine (string methodName) {
			StartCoroutine((IEnumerator)Runtime.Call(this, methodName));
		}

		public static void print (object message) {
			Debug.Log(message);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 eulerAngles;
		internal List<Transform> children = new List<Transform>();

		public Transform parent { set { value.children.Add(this); } }
		public int childCount { get { return children.Count; } }

		public void DetachChildren () {
			children.Clear();
		}

		// Turns the direction by the object's angle about z.
		public Vector3 TransformDirection (Vector3 direction) {
			double a = eulerAngles.z * System.Math.PI / 180, cos = System.Math.Cos(a), sin = System.Math.Sin(a);
			return new Vector3((float)(direction.x * cos - direction.y * sin), (float)(direction.x * sin + direction.y * cos), direction.z);
		}
	}

	public class Camera : Component {
		public static Camera main {
			get {
				GameObject go = Runtime.scene.Find(o => o.tag == "MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		// A plain mapping: the screen's centre is the origin, 100 pixels a unit.
		public Vector3 ScreenToWorldPoint (Vector3 position) {
			return new Vector3((position.x - Screen.width / 2) / 100f, (position.y - Screen.height / 2) / 100f, position.z);
		}
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class Material {
		public Texture mainTexture;
		public Vector2 mainTextureOffset;

		public void SetTextureOffset (string propertyName, Vector2 offset) {
			// The property name is ignored and any name sets the main texture's offset, whereas
			// Unity sets the named property.
			mainTextureOffset = offset;
		}
	}

	public class AudioSource : Component {
		public bool mute;

		/// <summary>
		/// Plays nothing, unlike Unity.
		/// </summary>
		public void PlayOneShot (AudioClip clip) {
		}
	}

	public class Collider : Component {
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class GUIText : Component {
		public string text;
	}

	public class GUITexture : Component {
		public Rect pixelInset;
	}

	public class Texture {
	}

	public class Texture2D : Texture {
	}

	public class AudioClip {
	}
}
