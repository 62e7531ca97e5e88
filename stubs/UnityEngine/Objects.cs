// A stand-in for the Unity engine: objects, their components and their place in the scene.
using System.Collections;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		// A copy of a GameObject with its children and components, at the root of the scene;
		// references to parts of the original point at the same parts of the copy.
		public static T Instantiate<T> (T original) where T : Object {
			// A component or other object is copied alone and shallowly here, unlike Unity, which
			// copies a component's whole GameObject and returns the copied component.
			if (!(original is GameObject g)) return (T)original.Clone ();
			var map = new Dictionary<Object, Object> ();
			var copy = g.Copy (null, map);
			foreach (var c in map.Values.OfType<Component> ())
				foreach (var f in c.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (f.GetValue (c) is Object o && map.TryGetValue (o, out var to)) f.SetValue (c, to);
			return (T)(Object)copy;
		}

		// carried out at the end of the frame
		public static void Destroy (GameObject obj) {
			Engine.destroying.Add (obj);
		}

		internal Object Clone () => (Object)MemberwiseClone ();
	}

	public class GameObject : Object {
		public string name;
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool active = true, destroyed;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf => active;

		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value) {
			active = value;
		}

		public T GetComponent<T> () where T : class => components.OfType<T> ().FirstOrDefault ();

		public T GetComponentInChildren<T> () where T : class =>
			GetComponent<T> () ?? transform.children.Select (c => c.gameObject.GetComponentInChildren<T> ()).FirstOrDefault (c => c != null);

		public T AddComponent<T> () where T : Component, new() {
			var c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		// the first active object of that name
		public static GameObject Find (string name) => Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);

		internal GameObject Copy (Transform parent, Dictionary<Object, Object> map) {
			var c = new GameObject (parent == null ? name + "(Clone)" : name) { tag = tag, active = active };
			map [this] = c;
			map [transform] = c.transform;
			c.transform.rotation = transform.rotation;
			c.transform.localScale = transform.localScale;
			c.transform.SetParent (parent);
			c.transform.position = transform.position;
			foreach (var k in components.Skip (1)) {
				var n = (Component)k.Clone ();
				n.gameObject = c;
				if (n is MonoBehaviour m) m.started = false;
				c.components.Add (n);
				map [k] = n;
			}
			foreach (var t in transform.children) t.gameObject.Copy (c.transform, map);
			return c;
		}

		// takes it and its children out of the scene
		internal void Remove () {
			destroyed = true;
			Engine.objects.Remove (this);
			transform.parent?.children.Remove (transform);
			foreach (var t in transform.children.ToList ()) t.gameObject.Remove ();
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		public string tag {
			get => gameObject.tag;
			set => gameObject.tag = value;
		}

		public T GetComponent<T> () where T : class => gameObject.GetComponent<T> ();

		public T GetComponentInParent<T> () where T : class => GetComponent<T> () ?? transform.parent?.GetComponentInParent<T> ();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		// runs to its first yield now, the rest in later frames
		public void StartCoroutine (IEnumerator routine) {
			var r = new Engine.Routine { owner = this, steps = routine };
			Engine.routines.Add (r);
			Engine.Step (r);
		}

		public void StopCoroutine (IEnumerator routine) {
			Engine.routines.RemoveAll (r => r.steps == routine);
		}
	}

	// A child keeps its offset from its parent, so it moves with it.
	public class Transform : Component {
		public Transform parent;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position {
			// Here a position is the parent's position plus the offset, with no parent rotation or
			// scale, unlike Unity, which applies both.
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public Vector3 forward => rotation * Vector3.forward;

		public int childCount => children.Count;

		public Transform GetChild (int index) => children [index];

		// the world position stays
		public void SetParent (Transform p) {
			var world = position;
			parent?.children.Remove (this);
			parent = p;
			p?.children.Add (this);
			position = world;
		}

		public void Translate (Vector3 translation) {
			position += rotation * translation;
		}

		public void Rotate (Vector3 eulers) {
			rotation = rotation * Quaternion.Euler (eulers);
		}

		// angle in degrees, about its own position
		public void RotateAround (Vector3 axis, float angle) {
			rotation = Quaternion.AngleAxis (angle, axis) * rotation;
		}
	}
}
