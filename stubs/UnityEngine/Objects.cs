// Stands in for the Unity engine: objects, game objects, components and transforms.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static Object FindObjectOfType (System.Type type){
			return Engine.Active<Component>().FirstOrDefault(type.IsInstanceOfType);
		}

		/// <summary>
		/// Only a GameObject is accepted, and Load checks only the root's mark; Unity also takes a
		/// component and keeps its whole hierarchy.
		/// </summary>
		public static void DontDestroyOnLoad (Object target){ ((GameObject)target).kept = true; }

		// Copies the object with its children and components; a field that points into the original points into the copy.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation){
			var map = new Dictionary<Object, Object>();
			var copy = Copy((GameObject)original, null, map);
			foreach (var c in map.Values.OfType<Component>())
				for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out var to)) f.SetValue(c, to);
			copy.transform.position = position;
			copy.transform.eulerAngles = rotation.euler;
			return copy;
		}

		static GameObject Copy (GameObject original, Transform parent, Dictionary<Object, Object> map){
			// The copy keeps the original's name; Unity names it with "(Clone)" appended.
			var copy = new GameObject(original.name){ tag = original.tag, activeSelf = original.activeSelf };
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.eulerAngles = original.transform.eulerAngles;
			foreach (var c in original.components.Skip(1)){
				var clone = (Component)c.MemberwiseClone();
				if (clone is MonoBehaviour b) b.started = false;
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (var child in original.transform.children) Copy(child.gameObject, copy.transform, map);
			return copy;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool kept;
		public bool activeSelf { get; internal set; } = true;
		public string tag = "Untagged";
		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public GameObject (string name){
			this.name = name;
			AddComponent(typeof(Transform));
			Engine.objects.Add(this);
		}

		/// <summary>
		/// Only the flag changes; Unity also sends OnEnable or OnDisable to the object's scripts.
		/// </summary>
		public void SetActive (bool value){ activeSelf = value; }

		public Component AddComponent (System.Type componentType){
			var c = (Component)System.Activator.CreateInstance(componentType);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }
		public T[] GetComponents<T> (){ return components.OfType<T>().ToArray(); }
		public T GetComponent<T> (){ return GetComponents<T>().FirstOrDefault(); }

		public void SendMessage (string methodName, object value = null){
			foreach (var b in GetComponents<MonoBehaviour>()) b.Call(methodName, value);
		}

		public static GameObject Find (string name){
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag){
			return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
		public void SendMessage (string methodName, object value = null){ gameObject.SendMessage(methodName, value); }
	}

	// A child's position follows its parent's; rotations are each transform's own.
	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		Vector3 euler;
		public Vector3 localPosition;

		public Transform parent {
			get { return parentTransform; }
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}

		public Transform root { get { return parent == null ? this : parent.root; } }

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		// Read back within 0..360.
		public Vector3 eulerAngles {
			get { return new Vector3(Wrap(euler.x), Wrap(euler.y), Wrap(euler.z)); }
			set { euler = value; }
		}

		public Transform GetChild (int index){ return children[index]; }

		static float Wrap (float angle){
			angle %= 360;
			return angle < 0 ? angle + 360 : angle;
		}
	}
}
