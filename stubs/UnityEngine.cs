// Stand-in for the Unity engine: only the members that src/ and example/ call, doing their plain
// work in memory. No rendering, physics or scene files; Engine.Frame plays one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object {
		public string name;

		/// <summary>
		/// Copies only the name and tag, with no components or children; Unity clones the whole
		/// object with its components and gives the copy a "(Clone)" suffix.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name) { tag = source.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;
	}

	public class Collider : Component { }
	public class ScriptableObject : Object { }

	public class HeaderAttribute : Attribute {
		public HeaderAttribute (string header) { }
	}

	public class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			scene.Add(this);
		}

		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		/// <summary>
		/// The first T on this object or on its active children.
		/// </summary>
		public T GetComponentInChildren<T> () where T : Component {
			// Only direct children are searched, each by its own active flag; Unity searches all
			// descendants and skips any that sit under an inactive parent.
			return scene.Where(o => o.activeSelf && (o == this || o.transform.parent == transform)).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
		}

		public void SendMessage (string method, object value) {
			// Behaviours that lack the method are passed over silently here; Unity's SendMessage,
			// by default, logs an error when no component receives it.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>()) b.Call(method, value);
		}

		/// <summary>
		/// An active object by name, or by a path such as "A/B" through its parents.
		/// </summary>
		public static GameObject Find (string path) {
			string[] names = path.Split('/');
			return scene.FirstOrDefault(o => o.activeSelf && Named(o.transform, names, names.Length - 1));
		}

		static bool Named (Transform t, string[] names, int i) {
			return t != null && t.gameObject.name == names[i] && (i == 0 || Named(t.parent, names, i - 1));
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return scene.Where(o => o.activeSelf && o.tag == tag).ToArray();
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
		List<(float at, IEnumerator routine)> routines = new List<(float, IEnumerator)>();

		internal bool Live { get { return GameObject.scene.Contains(gameObject) && gameObject.activeSelf; } }

		internal void Call (string method, params object[] args) {
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && Live) m.Invoke(this, args);
		}

		/// <summary>
		/// Runs the routine to its first yield; it goes on once the WaitForSeconds it yields has passed.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				// A routine started from Awake, Start or Update that yields null is due at once
				// and resumes in this same frame's RunRoutines; Unity resumes it in the next
				// frame.
				routines.Add((Time.time + (wait == null ? 0 : wait.seconds), routine));
			}
		}

		internal void RunRoutines () {
			foreach (var r in routines.ToArray())
				if (r.at <= Time.time && Live) {
					routines.Remove(r);
					StartCoroutine(r.routine);
				}
		}

		public static void print (object message) { Debug.Log(message); }
	}

	/// <summary>
	/// Unity's player loop, which the start and the tests drive.
	/// </summary>
	public static class Engine {
		/// <summary>
		/// Plays one frame that lasts the given real seconds.
		/// </summary>
		public static void Frame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> all = GameObject.scene.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			List<MonoBehaviour> fresh = all.Where(b => !b.started).ToList();
			// Awake runs here, in the first frame after AddComponent; Unity calls it inside
			// AddComponent on an active object.
			foreach (MonoBehaviour b in fresh) b.Call("Awake");
			foreach (MonoBehaviour b in fresh) { b.started = true; b.Call("Start"); }
			foreach (MonoBehaviour b in all) { b.Call("Update"); b.RunRoutines(); }
			foreach (MonoBehaviour b in all) b.Call("OnGUI");
			Input.key = KeyCode.None;
		}
	}

	public static class Time {
		public static float timeScale = 1, deltaTime, time;
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static bool HasKey (string key) { return prefs.ContainsKey(key); }
		public static int GetInt (string key, int defaultValue = 0) { return HasKey(key) ? (int)prefs[key] : defaultValue; }
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static string GetString (string key) { return HasKey(key) ? (string)prefs[key] : ""; }
		public static void SetString (string key, string value) { prefs[key] = value; }
		public static void DeleteAll () { prefs.Clear(); }
	}

	public enum KeyCode { None, Escape }

	public static class Input {
		/// <summary>
		/// The key released in this frame, set by the start.
		/// </summary>
		public static KeyCode key;
		public static bool GetKeyUp (KeyCode code) { return code == key; }
	}

	public static class Application {
		public static int loadedLevel;
		public static string loadedLevelName;
		public static void LoadLevel (int index) { loadedLevel = index; Load(index); }
		public static void LoadLevel (string name) { loadedLevelName = name; Load(name); }

		/// <summary>
		/// Empties the scene; the start builds the one that stands for the level.
		/// </summary>
		static void Load (object level) {
			GameObject.scene.Clear();
			Console.WriteLine("Level loaded: " + level);
		}
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range (int min, int max) { return random.Next(min, max); }
	}

	public static class Screen {
		public static int width = 800, height = 600;
	}

	public static class AudioListener {
		public static bool pause;
	}

	public class GUIStyle { public int fontSize; }
	public class GUISkin { public GUIStyle box = new GUIStyle(), label = new GUIStyle(); }

	public static class GUI {
		public static Color color, contentColor;
		public static GUISkin skin = new GUISkin();
		public static void Box (Rect position, string text) { Console.WriteLine(text); }
	}

	public struct Rect {
		public Rect (float x, float y, float width, float height) { }
	}

	public struct Color {
		public float r, g, b, a;
		public static Color white = new Color { r = 1, g = 1, b = 1, a = 1 };
	}

	public struct Color32 {
		public byte r, g, b, a;
		public Color32 (byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color (Color32 c) { return new Color { r = c.r / 255f, g = c.g / 255f, b = c.b / 255f, a = c.a / 255f }; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion { }
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour { public string text; }
}

namespace UnityEngine.Events { }
