// Stands in for the Unity engine: vectors, rotations kept as Euler angles, the GUI matrix, rects and random numbers.
namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public static Vector3 zero = new Vector3(0, 0, 0);
		public Vector3 (float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d){ return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString (){ return "(" + x + ", " + y + ", " + z + ")"; }
	}

	// Holds the Euler angles it was made from.
	public struct Quaternion {
		internal Vector3 euler;
		public static Quaternion identity = new Quaternion();
		public static Quaternion Euler (float x, float y, float z){ return new Quaternion { euler = new Vector3(x, y, z) }; }
	}

	// Translation and scale only: every caller passes Quaternion.identity.
	public struct Matrix4x4 {
		Vector3 t, s;
		public static Matrix4x4 identity = TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));
		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s){ return new Matrix4x4 { t = pos, s = s }; }
		internal Rect Apply (Rect r){ return new Rect(r.x * s.x + t.x, r.y * s.y + t.y, r.width * s.x, r.height * s.y); }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height){ this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString (){ return "(" + x + ", " + y + ", " + width + ", " + height + ")"; }
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range (int min, int max){ return random.Next(min, max); }
	}
}
