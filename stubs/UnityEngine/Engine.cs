// A stand-in for the Unity engine: the player's frame loop, input, time, saved values and scenes.
using System.Collections;
using System.Reflection;

namespace UnityEngine {

	// What the Unity player does: hold the scene's objects and run it a frame at a time.
	public static class Engine {
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();	// the host's scene builders, by name
		public static string scene;
		public static List<GameObject> objects = new List<GameObject> ();
		internal static List<GameObject> destroying = new List<GameObject> ();
		internal static List<Routine> routines = new List<Routine> ();
		internal static string loading;
		static int frame;
		static List<(Collider2D, Collider2D)> touching = new List<(Collider2D, Collider2D)> ();
		static GameObject pressed;

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public int frame;
			public float until;
		}

		// A new run: the clock at 0, nothing saved, the scene built.
		public static void Begin (string name) {
			frame = 0;
			Time.time = 0;
			PlayerPrefs.values.Clear ();
			Load (name);
		}

		static void Load (string name) {
			if (!scenes.ContainsKey (name)) {
				Console.Error.WriteLine ("there is no scene " + name);
				return;
			}
			objects.Clear ();
			routines.Clear ();
			touching.Clear ();
			pressed = null;
			scene = name;
			scenes [name] ();
		}

		public static void Frame () {
			var now = Active<MonoBehaviour> ().ToList ();
			foreach (var b in now)
				if (b.enabled && !b.started) {
					b.started = true;
					Send (b, "Start");
				}
			Triggers ();
			Mouse ();
			// one enabled during the frame waits for the next
			foreach (var b in now.Where (b => b.enabled && b.started).ToList ())
				if (b.enabled && b.gameObject.activeInHierarchy) Send (b, "Update");
			foreach (var r in routines.ToList ())
				if (r.owner.gameObject.destroyed) routines.Remove (r);
				else if (r.frame < frame && Time.time >= r.until) Step (r);
			foreach (var g in destroying) g.Remove ();
			destroying.Clear ();
			if (loading != null) Load (loading);
			loading = null;
			Time.time = ++frame / 60f;
		}

		internal static void Step (Routine r) {
			if (!r.steps.MoveNext ()) {
				routines.Remove (r);
				return;
			}
			r.frame = frame;
			r.until = r.steps.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
		}

		// Enter on the first frame two boxes meet, Stay on the frames after, Exit on the frame they part.
		static void Triggers () {
			var boxes = Active<Collider2D> ().Where (c => c.enabled).ToList ();
			var now = new List<(Collider2D, Collider2D)> ();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if (boxes [i].gameObject != boxes [j].gameObject && boxes [i].box.Intersects (boxes [j].box)) now.Add ((boxes [i], boxes [j]));
			foreach (var p in now) Touch (p, touching.Contains (p) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
			foreach (var p in touching.Except (now)) Touch (p, "OnTriggerExit2D");
			touching = now;
		}

		static void Touch ((Collider2D a, Collider2D b) p, string message) {
			Tell (p.a.gameObject, message, p.b, false);
			Tell (p.b.gameObject, message, p.a, false);
		}

		// OnMouseDown to the object under the pointer, then OnMouseDrag while the button stays down.
		static void Mouse () {
			if (Input.mouseDown) {
				var p = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				var point = new Bounds (new Vector3 (p.x, p.y, 0), new Vector3 ());
				pressed = Active<Collider2D> ().LastOrDefault (c => c.enabled && c.box.Intersects (point))?.gameObject;
				if (pressed != null) Tell (pressed, "OnMouseDown", null, true);
			} else if (Input.mouse && pressed != null) Tell (pressed, "OnMouseDrag", null, true);
			if (!Input.mouse) pressed = null;
		}

		// the components of that kind on the active objects, in the scene's order
		static IEnumerable<T> Active<T> () => objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<T> ());

		// A message is a method of that name on the scripts, private or not.
		static void Tell (GameObject o, string message, object arg, bool enabledOnly) {
			foreach (var b in o.components.OfType<MonoBehaviour> ().ToList ())
				if (b.enabled || !enabledOnly) Send (b, message, arg);
		}

		static void Send (MonoBehaviour b, string message, object arg = null) {
			var m = b.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke (b, m.GetParameters ().Length == 0 ? null : new [] { arg });
		}
	}

	public enum KeyCode { Space, UpArrow, DownArrow, RightArrow, LeftArrow }

	// Set by the host for each frame.
	public static class Input {
		public static HashSet<KeyCode> held = new HashSet<KeyCode> (), pressed = new HashSet<KeyCode> ();
		public static bool mouse, mouseDown;
		public static Vector3 mousePosition;

		public static bool GetKey (KeyCode key) => held.Contains (key);
		public static bool GetKeyDown (KeyCode key) => pressed.Contains (key);
		public static bool GetMouseButton (int button) => button == 0 && mouse;
	}

	// Game time, 60 frames a second.
	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime => 1f / 60;
	}

	// Kept for the whole run.
	public static class PlayerPrefs {
		internal static Dictionary<string, float> values = new Dictionary<string, float> ();

		public static float GetFloat (string key) {
			values.TryGetValue (key, out float value);
			return value;
		}

		public static void SetFloat (string key, float value) {
			values [key] = value;
		}
	}

	public static class Debug {
		public static void Log (object message, Object context = null) {
			Console.Error.WriteLine (message);
		}
	}

	public static class Application {
		public static void Quit () {
			Environment.Exit (0);
		}

		public static void LoadLevel (string name) {
			SceneManagement.SceneManager.LoadScene (name);
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
}

namespace UnityEngine.SceneManagement {

	// The scene changes at the end of the frame.
	public static class SceneManager {
		public static void LoadScene (string sceneName) {
			Engine.loading = sceneName;
		}
	}
}
