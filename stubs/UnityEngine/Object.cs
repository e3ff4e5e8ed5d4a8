// A stand-in for the Unity engine, which no registry serves: objects, components and transforms,
// with only the members that the game's scripts and the host in example/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = original.Copy (null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.Wake ();
			return copy;
		}

		public static void Destroy (Object obj, float t = 0)
		{
			Engine.doomed.Add ((Engine.clock + t, (GameObject)obj));
		}

		public static void DontDestroyOnLoad (Object obj)
		{
			((GameObject)obj).kept = true;
		}

		public static T[] FindObjectsOfType<T> ()
		{
			return GameObject.all.Where (g => g.Live).SelectMany (g => g.components.OfType<T> ()).ToArray ();
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b)
		{
			bool noA = a is null || a.destroyed, noB = b is null || b.destroyed;
			return noA || noB ? noA && noB : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		internal bool active = true, kept, prefab;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			all.Add (this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		// A prefab and all below it stay out of the scene until copied.
		internal bool InScene => !destroyed && (transform.parent == null ? !prefab : transform.parent.gameObject.InScene);
		internal bool Live => InScene && activeInHierarchy;

		public void SetActive (bool value)
		{
			active = value;
			Wake ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add (c);
			Wake ();
			return c;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponentsInChildren<T> ()
		{
			List<T> found = new List<T> (components.OfType<T> ());
			foreach (Transform child in transform.children)
				if (child.gameObject.active)
					found.AddRange (child.gameObject.GetComponentsInChildren<T> ());
			return found.ToArray ();
		}

		public bool CompareTag (string value)
		{
			return tag == value;
		}

		public static GameObject Find (string name)
		{
			return all.FirstOrDefault (g => g.name == name && g.Live);
		}

		// Awake, once, for each script that now stands on an active object in the scene.
		internal void Wake ()
		{
			if (!Live)
				return;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ())
				if (!b.awoken) {
					b.awoken = true;
					b.Send ("Awake");
				}
			foreach (Transform child in transform.children.ToList ())
				child.gameObject.Wake ();
		}

		internal GameObject Copy (Transform parent)
		{
			GameObject go = new GameObject (parent == null ? name + "(Clone)" : name) { tag = tag, active = active };
			go.transform.SetParent (parent, false);
			go.transform.localPosition = transform.localPosition;
			go.transform.localRotation = transform.localRotation;
			foreach (Component c in components.Where (c => !(c is Transform))) {
				Component n = (Component)Activator.CreateInstance (c.GetType ());
				n.gameObject = go;
				foreach (FieldInfo f in c.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
					object v = f.GetValue (c);
					// Each copy keeps its own lists and arrays.
					f.SetValue (n, v is Array a ? a.Clone () : v is IList ? Activator.CreateInstance (v.GetType (), v) : v);
				}
				go.components.Add (n);
			}
			foreach (Transform child in transform.children)
				child.gameObject.Copy (go.transform);
			return go;
		}

		internal void Remove ()
		{
			destroyed = true;
			components.ForEach (c => c.destroyed = true);
			foreach (Transform child in transform.children.ToList ())
				child.gameObject.Remove ();
			transform.SetParent (null, false);
			all.Remove (this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public string tag => gameObject.tag;

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public T[] GetComponentsInChildren<T> ()
		{
			return gameObject.GetComponentsInChildren<T> ();
		}

		public bool CompareTag (string value)
		{
			return gameObject.CompareTag (value);
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Transform parent { get; private set; }

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public void SetParent (Transform p, bool worldPositionStays = true)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			parent?.children.Remove (this);
			parent = p;
			p?.children.Add (this);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
			}
		}
	}

	public class MonoBehaviour : Component
	{
		static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo> ();
		internal bool awoken, started;

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Routine r = new Engine.Routine { owner = this, steps = routine };
			if (r.Advance ())
				Engine.routines.Add (r);
		}

		// Unity sends its messages by name, to private methods too; a script's exception is logged
		// and the frame goes on.
		internal void Send (string message, params object[] args)
		{
			if (!messages.TryGetValue ((GetType (), message), out MethodInfo m))
				messages [(GetType (), message)] = m = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				m?.Invoke (this, m.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
			}
		}
	}
}
