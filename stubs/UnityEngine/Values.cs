// A plain stand-in for the Unity engine, not Unity: the value types, styles and yield instructions
// that the game's scripts use.
namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Quaternion {
		/// <summary>
		/// This stub's Quaternion holds no values, whereas Unity's identity is (0, 0, 0, 1).
		/// </summary>
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		internal bool Contains (Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public enum KeyCode { None, K }

	public enum ScaleMode { StretchToFill }

	public class GUIStyle {
		public string name;
		public int fontSize;
	}

	public class GUISkin {
	}

	public class GUIContent {
		public string text;

		public GUIContent (string text) {
			this.text = text;
		}

		public GUIContent (string text, Texture image) {
			// The image is dropped, unlike Unity's GUIContent, which keeps it.
			this.text = text;
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class AsyncOperation {
		public float progress;
		internal bool isDone;
	}

	public static class Mathf {
		public static float PingPong (float t, float length) {
			return length - System.Math.Abs(t % (2 * length) - length);
		}
	}
}
