// Stands in for the Unity engine: a body moved by its velocity, and box colliders.
namespace UnityEngine {
	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class Collider : Component {
		public bool isTrigger;
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Touches (Collider other){
			Vector3 a = transform.position, b = other.transform.position;
			return System.Math.Abs(a.x - b.x) * 2 <= size.x + other.size.x
				&& System.Math.Abs(a.y - b.y) * 2 <= size.y + other.size.y
				&& System.Math.Abs(a.z - b.z) * 2 <= size.z + other.size.z;
		}
	}
}
