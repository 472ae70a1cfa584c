// A plain stand-in for the Unity engine, not Unity: its static classes. GUI draws nothing; it keeps each
// call for the example's `show` and answers this frame's tap. PlayerPrefs live in playerprefs.txt.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class Time {
		public static float time, deltaTime, timeScale = 1;
	}

	public static class Screen {
		public const int width = 480, height = 800;
	}

	public static class Input {
		internal static Vector2? tap; // pixels from the top left, as GUI counts them
		internal static KeyCode key;

		public static bool GetKeyDown (KeyCode k) {
			return k == key;
		}

		public static bool GetMouseButton (int button) {
			// Any button number reads as held while the frame has a tap, unlike Unity, which tells
			// the buttons apart.
			return tap != null;
		}

		// Pixels from the bottom left.
		public static Vector3 mousePosition {
			get { return tap == null ? new Vector3() : new Vector3(tap.Value.x, Screen.height - tap.Value.y, 0); }
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static int seed { set { random = new System.Random(value); } }

		public static int Range (int min, int max) {
			return random.Next(min, max);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			System.Console.WriteLine(message);
		}
	}

	public static class AudioListener {
		public static bool pause;
	}

	public static class PlayerPrefs {
		const string file = "playerprefs.txt";
		static Dictionary<string, string> prefs;

		// One key a line: key, tab, kind (i, f or s), colon, value.
		static Dictionary<string, string> Prefs {
			get {
				if (prefs == null) {
					prefs = new Dictionary<string, string>();
					if (File.Exists(file))
						foreach (string line in File.ReadAllLines(file))
							prefs[line.Split('\t')[0]] = line.Substring(line.IndexOf('\t') + 1);
				}
				return prefs;
			}
		}

		static string Get (string key, char kind) {
			string value;
			return Prefs.TryGetValue(key, out value) && value[0] == kind ? value.Substring(2) : null;
		}

		static void Set (string key, char kind, string value) {
			Prefs[key] = kind + ":" + value;
			// Each set rewrites the file at once, whereas Unity keeps changes in memory until
			// PlayerPrefs.Save or quit.
			File.WriteAllLines(file, Prefs.Select(p => p.Key + "\t" + p.Value));
		}

		public static int GetInt (string key) {
			return int.Parse(Get(key, 'i') ?? "0");
		}

		public static float GetFloat (string key) {
			return float.Parse(Get(key, 'f') ?? "0", CultureInfo.InvariantCulture);
		}

		public static string GetString (string key) {
			return Get(key, 's') ?? "";
		}

		public static void SetInt (string key, int value) {
			Set(key, 'i', value.ToString());
		}

		public static void SetFloat (string key, float value) {
			Set(key, 'f', value.ToString(CultureInfo.InvariantCulture));
		}

		public static void SetString (string key, string value) {
			Set(key, 's', value);
		}

		public static bool HasKey (string key) {
			return Prefs.ContainsKey(key);
		}

		public static void DeleteAll () {
			Prefs.Clear();
			File.Delete(file);
		}
	}

	public static class Application {
		public static int loadedLevel { get { return Runtime.level; } }
		public static string loadedLevelName { get { return Runtime.levels[Runtime.level].Key; } }
		public static bool isLoadingLevel { get { return Runtime.next >= 0; } }

		// Carried out at the end of the next frame.
		public static void LoadLevel (int index) {
			if (index >= Runtime.levels.Count) {
				Debug.Log("Level '" + index + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			Runtime.next = index;
			Runtime.due = Runtime.frameCount + 1;
			Runtime.async = null;
		}

		// The current level stays while progress rises frame by frame.
		public static AsyncOperation LoadLevelAsync (string levelName) {
			Runtime.next = Runtime.levels.FindIndex(l => l.Key == levelName);
			Runtime.due = int.MaxValue;
			return Runtime.async = new AsyncOperation();
		}
	}

	public static class GUI {
		/// <summary>
		/// depth is kept but orders nothing here, unlike Unity.
		/// </summary>
		public static int depth;
		public static GUISkin skin;
		internal static bool used; // this frame's tap is taken

		static bool Draw (string kind, Rect position, string text, GUIStyle style) {
			Runtime.drawn.Add((kind, position, text, style == null ? "" : style.name));
			// A Button or Scrollbar reports the tap on the frame the tap lands inside its rect,
			// not on release as in Unity, and the first one drawn under the tap takes it; labels
			// and boxes never take it.
			if (used || Input.tap == null || !position.Contains(Input.tap.Value))
				return false;
			return used = kind == "Button" || kind == "Scrollbar";
		}

		public static bool Button (Rect position, string text) {
			return Draw("Button", position, text, null);
		}

		public static bool Button (Rect position, string text, GUIStyle style) {
			return Draw("Button", position, text, style);
		}

		public static void Label (Rect position, string text, GUIStyle style) {
			Draw("Label", position, text, style);
		}

		public static void Label (Rect position, GUIContent content, GUIStyle style) {
			Draw("Label", position, content.text, style);
		}

		public static void Box (Rect position, string text, GUIStyle style) {
			Draw("Box", position, text, style);
		}

		public static void Box (Rect position, Texture image, GUIStyle style) {
			Draw("Box", position, "", style);
		}

		public static void DrawTexture (Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) {
			Draw("Texture", position, "", null);
		}

		// The value under the tap when the tap is on the bar.
		public static float HorizontalScrollbar (Rect position, float value, float size, float leftValue, float rightValue) {
			if (!Draw("Scrollbar", position, "" + value, null))
				return value;
			return leftValue + (Input.tap.Value.x - position.x) / position.width * (rightValue - leftValue);
		}
	}
}
