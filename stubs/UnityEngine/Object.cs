// Stand-in for the Unity engine (UnityEngine), not Unity itself: objects, components and
// behaviours with only the members that the game's scripts call. A destroyed object compares
// equal to null and is false as a bool, as in Unity.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool bDestroyed;

		public static bool operator ==(Object a, Object b) {
			bool bANull = (object)a == null || a.bDestroyed;
			bool bBNull = (object)b == null || b.bDestroyed;
			return bANull || bBNull ? bANull && bBNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static T Instantiate<T>(T original) where T : Object { return (T)(Object)Engine.Copy((GameObject)(Object)original); }
		public static void Destroy(Object obj) { Engine.Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
		public static void DontDestroyOnLoad(Object obj) { ((GameObject)obj).bKeep = true; }

		// Components of the given type on active scene objects, in the order the objects were made.
		public static T[] FindObjectsOfType<T>() where T : Component {
			List<T> list = new List<T>();
			foreach (GameObject go in Engine.objects) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components) if (c is T t) list.Add(t);
			}
			return list.ToArray();
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform = new Transform();
		internal bool bActive = true, bKeep;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			attach(transform);
			Engine.objects.Add(this);
		}
		internal void attach(Component c) { c.gameObject = this; components.Add(c); }

		public bool activeSelf { get { return bActive; } }
		public bool activeInHierarchy { get { return bActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool bValue) { bActive = bValue; if (bValue) Engine.AwakeTree(this); }

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) if (c is T t && !c.bDestroyed) return t;
			return null;
		}
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			attach(c);
			Engine.AwakeTree(this);
			return c;
		}

		// Calls the method of that name on every script of the object, with the value where it takes one.
		public void SendMessage(string methodName, object value = null) {
			bool bReceived = false;
			foreach (Component c in components.ToArray()) bReceived |= Engine.Call(c, methodName, value);
			if (!bReceived) Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}

		public static GameObject Find(string name) { return Engine.objects.Find(go => go.name == name && go.activeInHierarchy); }
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.Find(go => go.tag == tag && go.activeInHierarchy); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray(); }
	}

	public class Component : Object {
		internal bool bAwoken, bStarted;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;
		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
		internal readonly List<Transform> children = new List<Transform>();
		private Transform mParent;

		public Transform parent {
			get { return mParent; }
			set {
				if (mParent != null) mParent.children.Remove(this);
				mParent = value;
				if (value != null) value.children.Add(this);
			}
		}
		// A direct child by name, inactive ones too.
		public Transform Find(string name) { return children.Find(t => t.gameObject.name == name); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		// Starts the coroutine method of that name; it runs at once up to its first yield.
		public void StartCoroutine(string methodName) {
			IEnumerator e = (IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null);
			Engine.StartCoroutine(this, methodName, e);
		}
		public void StopCoroutine(string methodName) { Engine.StopCoroutine(this, methodName); }
	}
}
