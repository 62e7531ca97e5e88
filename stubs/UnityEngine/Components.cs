// A stand-in for the Unity engine: the built-in components that the scripts use.
namespace UnityEngine {

	public class Material : Object {
		public Color color = new Color (1, 1, 1);
	}

	// Drawn as a box centred on the object, sized by its scale.
	public class Renderer : Component {
		public Material material = new Material ();

		public Bounds bounds => new Bounds (transform.position, transform.localScale);
	}

	public class MeshRenderer : Renderer {
	}

	public class SpriteRenderer : Renderer {
	}

	// A 2D box centred on the object, sized by its scale.
	public class Collider2D : Behaviour {
		internal Bounds box {
			get {
				var p = transform.position;
				var s = transform.localScale;
				return new Bounds (new Vector3 (p.x, p.y, 0), new Vector3 (s.x, s.y, 0));
			}
		}
	}

	public class BoxCollider2D : Collider2D {
	}

	// An orthographic camera over a screen of 800 x 600 pixels.
	public class Camera : Behaviour {
		public float orthographicSize = 5;
		const float width = 800, height = 600;

		// the enabled camera on an object tagged "MainCamera"
		public static Camera main => Engine.objects.Where (o => o.tag == "MainCamera" && o.activeInHierarchy)
			.Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null && c.enabled);

		public Vector3 ScreenToWorldPoint (Vector3 p) => ViewportToWorldPoint (new Vector3 (p.x / width, p.y / height, p.z));

		public Vector3 ViewportToWorldPoint (Vector3 v) =>
			transform.position + new Vector3 ((v.x - 0.5f) * 2 * orthographicSize * width / height, (v.y - 0.5f) * 2 * orthographicSize, v.z);

		public Vector3 WorldToScreenPoint (Vector3 p) {
			var d = p - transform.position;
			return new Vector3 (width / 2 + d.x * height / (2 * orthographicSize), height / 2 + d.y * height / (2 * orthographicSize), d.z);
		}
	}

	public class AudioClip : Object {
		public float length;	// seconds
	}

	// There is no sound device here: Play makes no sound.
	public class AudioSource : Behaviour {
		public AudioClip clip;

		public void Play () {
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
	}

	// Holds its children; the scenes place them.
	public class GridLayoutGroup : Behaviour {
	}
}

namespace UnityEngine.EventSystems {

	// The namespace that MacaroniMovement names; nothing calls it.
	public class EventSystem : Behaviour {
	}
}
