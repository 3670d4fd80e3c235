// Stand-in for the Unity engine (not the engine itself): objects, components and scripts, with only the
// members that the game's scripts call. Engine.cs runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string ownName;
		internal bool destroyed;

		public virtual string name { get { return ownName; } set { ownName = value; } }

		public static void Destroy(Object obj)
		{
			if (obj == null) return;
			GameObject go = obj as GameObject;
			// Unlike Unity, which destroys at the end of the frame, this stub destroys at once, so
			// the object compares equal to null right after the call.
			if (go != null) { go.DestroyAll(); return; }
			Component c = (Component)obj;
			c.destroyed = true;
			c.gameObject.components.Remove(c);
			Engine.Forget(c);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return o != null; }

		/// <summary>
		/// Gives only the name, where Unity adds the type in brackets after it.
		/// </summary>
		public override string ToString() { return name; }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;

		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// The active object of that name; null where that object is inactive. A name the scene never
		/// had gets a blank placeholder, since the scenes are not written.
		/// </summary>
		public static GameObject Find(string name)
		{
			bool known = false;
			foreach (GameObject go in Engine.objects)
			{
				if (go.name != name) continue;
				if (go.activeInHierarchy) return go;
				known = true;
			}
			return known ? null : new GameObject(name);
		}

		public void SetActive(bool value)
		{
			active = value;
			if (!value) Engine.StopCoroutines(this);
			else Engine.Awaken(this);
		}

		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }

		/// <summary>
		/// A stand-in component that the object lacks is added blank, as the scene would have had it; a
		/// script of the game is returned only where it was added.
		/// </summary>
		public Component GetComponent(Type type)
		{
			Component found = components.FirstOrDefault(type.IsInstanceOfType);
			if (found != null || destroyed || type.Assembly != typeof(Component).Assembly || type.IsAbstract)
				return found;
			return AddComponent(type);
		}

		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			Attach(c);
			Engine.Awaken(this);
			return c;
		}

		void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		internal void DestroyAll()
		{
			foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyAll();
			if (transform.parent != null) transform.parent.children.Remove(transform);
			destroyed = true;
			Engine.objects.Remove(this);
			foreach (Component c in components) { c.destroyed = true; Engine.Forget(c); }
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
	}

	/// <summary>Position is relative to the parent by translation only; rotation adds the parent's angles.</summary>
	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position, angles = eulerAngles;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
				eulerAngles = angles;
			}
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 eulerAngles
		{
			get { return parentTransform == null ? localEulerAngles : parentTransform.eulerAngles + localEulerAngles; }
			set { localEulerAngles = parentTransform == null ? value : value - parentTransform.eulerAngles; }
		}

		public Quaternion rotation
		{
			get { return Quaternion.Euler(eulerAngles); }
			set { eulerAngles = value.eulerAngles; }
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		/// <summary>
		/// The offset is added to localPosition whatever the rotation, where Unity moves along the
		/// object's own axes by default.
		/// </summary>
		public void Translate(float x, float y, float z) { localPosition += new Vector3(x, y, z); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(string methodName)
		{
			return Engine.Start(this, methodName, (IEnumerator)Engine.Call(this, methodName));
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.Start(this, null, routine); }

		public void StopCoroutine(string methodName) { Engine.Stop(this, methodName); }

		public void Invoke(string methodName, float time) { Engine.Later(this, methodName, time); }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int frame;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored, so AddComponent adds no required component here, where Unity adds
		/// it.
		/// </summary>
		public RequireComponent(Type type) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }
}
