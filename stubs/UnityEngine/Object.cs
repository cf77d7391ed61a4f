// Stand-in for Unity's object model (Object, GameObject, Component, Transform, MonoBehaviour):
// written from how the game's scripts and the example call it, not from Unity's sources.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Only a GameObject can be copied here, as the cast shows; Unity's Instantiate also
		/// accepts components.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			return ((GameObject)original).Clone(null, true);
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = (GameObject)Instantiate(original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>Destroys a GameObject with its children, or removes one component.</summary>
		public static void Destroy(Object obj)
		{
			// Removal happens at once, and the whole subtree has left Engine.objects before this
			// returns; Unity destroys at the end of the current frame.
			if (obj == null)
				return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToList())
					Destroy(child.gameObject);
				go.transform.parent?.children.Remove(go.transform);
				Engine.objects.Remove(go);
				foreach (Component c in go.components)
					c.destroyed = true;
			}
			else
				((Component)obj).gameObject.components.Remove((Component)obj);
			obj.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			Transform t = obj is GameObject go ? go.transform : ((Component)obj).transform;
			while (t.parent != null)
				t = t.parent;
			t.gameObject.persistent = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool persistent, asset;
		public bool activeSelf { get; internal set; } = true;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy
		{
			get { return !destroyed && !asset && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>Finds an active object by name, or by a "parent/child" path.</summary>
		public static GameObject Find(string path)
		{
			string[] parts = path.Split('/');
			foreach (GameObject go in Engine.objects)
			{
				if (!go.activeInHierarchy)
					continue;
				Transform t = go.transform;
				int i = parts.Length - 1;
				while (i >= 0 && t != null && t.name == parts[i])
				{
					t = t.parent;
					i--;
				}
				if (i < 0)
					return go;
			}
			return null;
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			// Activation sends only Awake; Unity also calls OnEnable on each enabled behaviour.
			if (activeInHierarchy)
				AwakeAll();
		}

		internal void AwakeAll()
		{
			foreach (Component c in components.ToList())
				(c as MonoBehaviour)?.DoAwake();
			foreach (Transform child in transform.children.ToList())
				if (child.gameObject.activeSelf)
					child.gameObject.AwakeAll();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy)
				(c as MonoBehaviour)?.DoAwake();
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : class
		{
			return components.OfType<T>().ToArray();
		}

		/// <summary>Calls the named method, public or not, on every component that has it.</summary>
		public void SendMessage(string method, object value = null)
		{
			foreach (Component c in components.ToList())
				if (!c.destroyed)
					Engine.Call(c, method, value);
		}

		internal GameObject Clone(Transform parent, bool root)
		{
			GameObject copy = new GameObject(root ? name + "(Clone)" : name);
			copy.tag = tag;
			copy.activeSelf = activeSelf;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.rotation = transform.rotation;
			if (parent != null)
				copy.transform.SetParent(parent);
			foreach (Component c in components)
			{
				if (c is Transform)
					continue;
				Component cc = c.Copy();
				cc.gameObject = copy;
				copy.components.Add(cc);
			}
			foreach (Transform child in transform.children)
				child.gameObject.Clone(copy.transform, false);
			if (root && copy.activeInHierarchy)
				copy.AwakeAll();
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public void SendMessage(string method, object value = null) { gameObject.SendMessage(method, value); }

		/// <summary>
		/// MemberwiseClone copies references as they are, so a field pointing into the original's
		/// hierarchy still points there in the copy. Unity's Instantiate remaps such references to
		/// the clone's own objects.
		/// </summary>
		internal virtual Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	/// <summary>Translation-only hierarchy: world position is the parent's plus localPosition.</summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent { get; private set; }
		internal List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public void SetParent(Transform newParent)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent.children.Add(this);
		}

		/// <summary>Finds a child by name or "a/b" path, active or not.</summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.name == part);
				if (t == null)
					return null;
			}
			return t;
		}
		public Transform FindChild(string path) { return Find(path); }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal void DoAwake()
		{
			if (awoken)
				return;
			awoken = true;
			Engine.Call(this, "Awake", null);
		}

		internal override Component Copy()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.awoken = copy.started = false;
			return copy;
		}

		public void Invoke(string method, float delay)
		{
			Engine.timers.Add(new Engine.Timer { owner = this, at = Time.time + delay, method = method });
		}

		public Coroutine StartCoroutine(string method)
		{
			return StartCoroutine((IEnumerator)Engine.Call(this, method, null));
		}

		/// <summary>Runs the routine up to its first yield; the frame loop resumes it.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(new Engine.Timer { owner = this, routine = routine });
			return new Coroutine();
		}
	}

	public class Coroutine { }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
