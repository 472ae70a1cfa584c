// A plain stand-in for the Unity engine, not Unity: the small runtime that the example and the tests drive.
// It holds the build's levels, the scene and its prefabs, and runs frames: Start, Update, coroutines,
// OnGUI with the frame's tap, destroys, then a due level switch.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Runtime {
		const float step = 0.02f; // seconds a frame at timeScale 1
		public static List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>>();
		public static List<GameObject> scene = new List<GameObject>();
		public static List<GameObject> prefabs = new List<GameObject>();
		public static List<(string kind, Rect rect, string text, string style)> drawn = new List<(string, Rect, string, string)>();
		internal static int level, frameCount;
		internal static int next = -1, due;
		internal static AsyncOperation async;
		static List<Routine> routines = new List<Routine>();

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public float until;
		}

		// A GameObject kept outside the scene: no Awake, Start or Update until it is instantiated.
		public static GameObject Prefab (string name) {
			GameObject go = new GameObject(name);
			scene.Remove(go);
			prefabs.Add(go);
			return go;
		}

		// Destroys the scene, makes the level's objects, then runs Awake on them.
		public static void Launch (int index) {
			scene.Clear();
			prefabs.Clear();
			routines.Clear();
			level = index;
			next = -1;
			async = null;
			levels[index].Value();
			foreach (Component c in scene.SelectMany(go => go.components).ToArray())
				Call(c, "Awake");
		}

		public static void Frame (Vector2? tap = null, KeyCode key = KeyCode.None) {
			frameCount++;
			Input.tap = tap;
			Input.key = key;
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			MonoBehaviour[] all = scene.SelectMany(go => go.components).OfType<MonoBehaviour>().ToArray();
			foreach (MonoBehaviour b in all)
				if (!b.started) {
					b.started = true;
					Call(b, "Start");
				}
			foreach (MonoBehaviour b in all)
				Call(b, "Update");
			foreach (Routine r in routines.ToArray())
				if (r.owner.gameObject.destroyed)
					routines.Remove(r);
				else if (r.body.Current is WaitForSeconds ? Time.time >= r.until : r.body.Current is AsyncOperation ? ((AsyncOperation)r.body.Current).isDone : frameCount > r.frame)
					Step(r);
			drawn.Clear();
			GUI.used = false;
			foreach (MonoBehaviour b in scene.SelectMany(go => go.components).OfType<MonoBehaviour>().ToArray())
				Call(b, "OnGUI");
			Input.tap = null;
			Input.key = KeyCode.None;
			scene.RemoveAll(go => go.destroyed);
			if (async != null && (async.progress = Math.Min(1, async.progress + 0.1f)) >= 1) {
				async.isDone = true;
				due = frameCount;
			}
			if (next >= 0 && frameCount >= due)
				Launch(next);
		}

		internal static void Run (MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		static void Step (Routine r) {
			bool more = false;
			try {
				more = r.body.MoveNext();
			} catch (Exception e) {
				Debug.Log(e);
			}
			if (!more) {
				routines.Remove(r);
				return;
			}
			r.frame = frameCount;
			if (r.body.Current is WaitForSeconds)
				r.until = Time.time + ((WaitForSeconds)r.body.Current).seconds;
		}

		// Calls a script's method by name, as the engine does; an exception is logged and the frame goes on.
		internal static object Call (Component c, string method, params object[] args) {
			MethodInfo m = c is MonoBehaviour ? c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
			if (m == null)
				return null;
			try {
				return m.Invoke(c, m.GetParameters().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Debug.Log(e.InnerException);
				return null;
			}
		}
	}
}
