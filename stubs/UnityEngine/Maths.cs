// A stand-in for the Unity engine: vectors, rotations, colours and boxes, as the scripts use them.
namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public static Vector2 down => new Vector2 (0, -1);

		public static Vector2 operator * (Vector2 v, float f) => new Vector2 (v.x * f, v.y * f);

		public static Vector2 Lerp (Vector2 a, Vector2 b, float t) {
			t = Math.Clamp (t, 0, 1);
			return new Vector2 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}

		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 down => new Vector3 (0, -1, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 v, float f) => new Vector3 (v.x * f, v.y * f, v.z * f);

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp (t, 0, 1);

		public static float Distance (Vector3 a, Vector3 b) => Length (a - b);

		// in degrees, 0 to 180
		public static float Angle (Vector3 a, Vector3 b) {
			// Either vector with zero length makes this 0/0, so the stub returns NaN, unlike
			// Unity, which returns 0 when either vector is near zero length.
			double cos = Dot (a, b) / (Length (a) * Length (b));
			return (float)(Math.Acos (Math.Clamp (cos, -1, 1)) * 180 / Math.PI);
		}

		internal static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		internal static Vector3 Cross (Vector3 a, Vector3 b) => new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		static float Length (Vector3 v) => (float)Math.Sqrt (Dot (v, v));
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity => new Quaternion (0, 0, 0, 1);

		// angle in degrees about the axis
		public static Quaternion AngleAxis (float angle, Vector3 axis) {
			axis = axis * (1 / Vector3.Distance (axis, new Vector3 ()));
			double half = angle * Math.PI / 360;
			float s = (float)Math.Sin (half);
			return new Quaternion (axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos (half));
		}

		// Unity's order: about z, then x, then y
		public static Quaternion Euler (Vector3 e) => AngleAxis (e.y, Vector3.up) * AngleAxis (e.x, new Vector3 (1, 0, 0)) * AngleAxis (e.z, Vector3.forward);

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			var u = new Vector3 (q.x, q.y, q.z);
			var t = Vector3.Cross (u, v) * 2;
			return v + t * q.w + Vector3.Cross (u, t);
		}
	}

	public static class Mathf {
		public static float Round (float f) => (float)Math.Round (f);
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color red => new Color (1, 0, 0);
		public static Color green => new Color (0, 1, 0);
	}

	// An axis-aligned box; touching edges count as meeting.
	public struct Bounds {
		public Vector3 center, extents;

		public Bounds (Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }

		public bool Intersects (Bounds o) =>
			Math.Abs (center.x - o.center.x) <= extents.x + o.extents.x &&
			Math.Abs (center.y - o.center.y) <= extents.y + o.extents.y &&
			Math.Abs (center.z - o.center.z) <= extents.z + o.extents.z;
	}
}
