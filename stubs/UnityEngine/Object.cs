// Engine stand-in (not Unity): the object model the game's scripts run on. GameObjects with a
// Transform hierarchy and components, Unity's null-and-destroyed truth test, Instantiate, Destroy,
// the tag and name look-ups and SendMessage. The frame loop and life cycle are in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		static int count;
		internal readonly int id = ++count;
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Alive(Object o) { return (object)o != null && !o.destroyed; }
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return id; }
		/// <summary>
		/// Gives the bare name, where Unity's ToString also appends the type in brackets, as in
		/// "Player (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() { return name; }

		public static void Destroy(Object o) { Host.Destroy(o); }
		public static Object Instantiate(Object original) { return Host.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.Clone(original, position, rotation); }

		/// <summary>The first one on an active object, as in Unity.</summary>
		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in Host.objects.ToArray())
			{
				if (go.activeInHierarchy)
				{
					foreach (Component c in go.components)
					{
						if (c is T t) return t;
					}
				}
			}
			return null;
		}

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? ((Component)o).gameObject;
			// A child object marks its root as kept here, whereas Unity applies DontDestroyOnLoad
			// only to root objects and warns for any other.
			go.transform.root.gameObject.kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal bool self = true, kept, asset;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			Host.objects.Add(this);
			if (Host.loading) Host.loaded.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy
		{
			get { return self && !destroyed && (transform.parent == null ? !asset : transform.parent.gameObject.activeInHierarchy); }
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			Host.changes++;
		}

		public void SetActive(bool value)
		{
			if (self == value) return;
			bool was = activeInHierarchy;
			self = value;
			if (was != activeInHierarchy)
			{
				if (was) Host.Sleep(this); else Host.Wake(this);
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			if (!Host.loading && activeInHierarchy) Host.Wake(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		/// <summary>Depth first, on active objects only, as Unity documents it.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			List<T> found = new List<T>();
			Collect(found, includeInactive);
			return found.ToArray();
		}

		void Collect<T>(List<T> found, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return;
			found.AddRange(components.OfType<T>());
			foreach (Transform child in transform) child.gameObject.Collect(found, includeInactive);
		}

		public bool CompareTag(string t) { return tag == t; }

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		/// <summary>Calls the method on every script of this object.</summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				if (c is Behaviour b && !c.destroyed) received |= Host.Call(b, methodName, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject Find(string name)
		{
			// Compares the whole name only, so a path such as "Parent/Child" is not walked down
			// the hierarchy as Unity's Find does; it matches only an object literally named so.
			return Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that no active object carries, defined or not, gives null here, where Unity
			// throws for a tag that is not defined.
			return Host.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is not defined gives an empty array here instead of the exception Unity
			// throws.
			return Host.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject == null ? null : gameObject.transform; } }
		public override string name
		{
			get { return gameObject == null ? base.name : gameObject.name; }
			set { if (gameObject == null) base.name = value; else gameObject.name = value; }
		}
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public T GetComponent<T>() where T : Component { return gameObject == null ? null : gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject == null ? null : gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject == null ? new T[0] : gameObject.GetComponentsInChildren<T>(); }
		public bool CompareTag(string t) { return gameObject != null && gameObject.CompareTag(t); }
		public void SendMessage(string methodName) { gameObject?.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject?.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject?.SendMessage(methodName, value, options); }
	}

	public class Behaviour : Component
	{
		internal bool awoken, started;
		bool on = true;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				if (awoken && gameObject != null && gameObject.activeInHierarchy) Host.Call(this, on ? "OnEnable" : "OnDisable", null);
			}
		}

		public bool isActiveAndEnabled { get { return on && !destroyed && gameObject != null && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time)
		{
			if (gameObject != null) Host.invokes.Add(new Host.Pending { owner = this, method = methodName, at = Time.time + time });
		}

		public void CancelInvoke() { Host.invokes.RemoveAll(p => p.owner == (object)this); }
		public void CancelInvoke(string methodName) { Host.invokes.RemoveAll(p => p.owner == (object)this && p.method == methodName); }

		/// <summary>Runs to its first yield now; the host resumes it after each Update.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			if (gameObject != null) Host.Resume(c);
			return c;
		}

		/// <summary>As in Unity this stops only coroutines started by name; the game starts none that way.</summary>
		public void StopCoroutine(string methodName) { }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float wake;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
