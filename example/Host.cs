// The host's part of the Unity player: start a scene, read play commands, run their frames, show the screen.
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Host {

	// the on-screen buttons of the scene, and what a click on each runs
	public static Dictionary<GameObject, Action> buttons = new Dictionary<GameObject, Action> ();

	static void Main (string[] args) {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Begin (args.Length > 0 ? args [0] : "Intro");
		string line;
		while ((line = Console.ReadLine ()) != null) {
			try {
				if (line.Trim () == "show") Console.Write (Screen ());
				else Run (line);
			} catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
				Console.Error.WriteLine ("cannot read: " + line);
			}
		}
		Console.Write (Screen ());
	}

	// A new game at that scene, with its first frame run: Unity draws a scene only after it.
	public static void Begin (string scene) {
		Scenes.Register ();
		Engine.Begin (scene);
		Engine.Frame ();
	}

	// Runs the frames that one play command takes.
	public static void Run (string line) {
		var w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		switch (w [0]) {
		case "key":
			Press (w [1]);
			Frame ();
			break;
		case "hold":
			Press (w [1]);
			for (int i = 0; i < Frames (w [2]); i++) {
				Frame ();
				Input.pressed.Clear ();
			}
			break;
		case "click":
			Input.mousePosition = new Vector3 (Number (w [1]), Number (w [2]), 0);
			Input.mouse = Input.mouseDown = true;
			Frame ();
			break;
		case "drag":
			Vector3 from = new Vector3 (Number (w [1]), Number (w [2]), 0), to = new Vector3 (Number (w [3]), Number (w [4]), 0);
			Input.mousePosition = from;
			Input.mouse = Input.mouseDown = true;
			Frame ();
			Input.mouseDown = false;
			int n = Frames (w [5]);
			for (int i = 1; i <= n; i++) {
				Input.mousePosition = Vector3.Lerp (from, to, (float)i / n);
				Frame ();
			}
			Input.mouse = false;
			Frame ();
			break;
		case "button":
			var b = GameObject.Find (w [1]);
			if (b != null && buttons.ContainsKey (b)) {
				buttons [b] ();
				Frame ();
			} else Console.Error.WriteLine ("no button " + w [1] + " on the screen");
			break;
		case "wait":
			for (int i = 0; i < Frames (w [1]); i++) Frame ();
			break;
		default:
			Console.Error.WriteLine ("unknown command: " + line);
			break;
		}
		Input.held.Clear ();
		Input.pressed.Clear ();
		Input.mouse = Input.mouseDown = false;
		if (loaded) Frame ();
	}

	// Unity draws a scene only after its first frame: one loaded by the last frame gets it too.
	static bool loaded;

	static void Frame () {
		var scene = Engine.scene;
		Engine.Frame ();
		loaded = Engine.scene != scene;
	}

	// The scene's name and the saved score, then each active object: its place in pixels, colour and text.
	public static string Screen () {
		var s = new StringBuilder (Engine.scene + ", saved score " + PlayerPrefs.GetFloat ("score") + "\n");
		foreach (var o in Engine.objects.Where (o => o.activeInHierarchy)) {
			var p = Camera.main.WorldToScreenPoint (o.transform.position);
			s.Append ($"  {o.name} at {p.x:0} {p.y:0}");
			var r = o.GetComponent<Renderer> ();
			if (r != null) s.Append ($", colour {r.material.color.r:0.##} {r.material.color.g:0.##} {r.material.color.b:0.##}");
			var t = o.GetComponent<UnityEngine.UI.Text> ();
			if (t != null && t.enabled) s.Append ($", \"{t.text}\"");
			s.AppendLine ();
		}
		return s.ToString ();
	}

	static void Press (string key) {
		var k = Enum.Parse<KeyCode> (key);
		Input.held.Add (k);
		Input.pressed.Add (k);
	}

	static float Number (string s) => float.Parse (s, CultureInfo.InvariantCulture);

	static int Frames (string seconds) => (int)Math.Round (Number (seconds) * 60);
}
