// Stand-in for the Unity engine's objects: Object, GameObject, Component, Transform, MonoBehaviour.
// A destroyed object is == null and false, as in Unity; AddComponent runs Awake; SendMessage calls the
// method, whatever its access, on each component that has it.
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static void Destroy (Object obj)
		{
			// Destroy takes effect at once and removes the object from Engine.objects, unlike
			// Unity, which destroys it at the end of the current frame.
			obj.destroyed = true;
			if (obj is GameObject go) {
				Engine.objects.Remove (go);
				foreach (Component c in go.components)
					c.destroyed = true;
			}
		}

		static bool IsNull (Object o)
		{
			return (object)o == null || o.destroyed;
		}

		public static implicit operator bool (Object o)
		{
			return !IsNull (o);
		}

		public static bool operator == (Object a, Object b)
		{
			return IsNull (a) || IsNull (b) ? IsNull (a) && IsNull (b) : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object o)
		{
			return base.Equals (o);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			Engine.objects.Add (this);
		}

		public bool activeSelf {
			get { return active; }
		}

		public void SetActive (bool value)
		{
			// Only the flag changes; no OnEnable or OnDisable is called, unlike Unity's SetActive,
			// which calls them.
			active = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			Engine.Call (c, "Awake");
			return c;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public void SendMessage (string methodName)
		{
			Send (methodName);
		}

		public void SendMessage (string methodName, object value)
		{
			Send (methodName, value);
		}

		void Send (string methodName, params object[] args)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				received |= Engine.Call (c, methodName, args);
			if (!received)
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			foreach (GameObject go in Engine.objects)
				if (go.active && go.tag == tag)
					return go;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		// 协程当场跑完：WWW 已经等到了回应，WaitForSeconds 真的等待
		public void StartCoroutine (IEnumerator routine)
		{
			while (routine.MoveNext ()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				if (wait != null)
					Thread.Sleep ((int)(wait.seconds * 1000));
			}
		}
	}

	public class Camera : Component
	{
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class ExecuteInEditMode : System.Attribute
	{
	}

	public class AddComponentMenu : System.Attribute
	{
		public AddComponentMenu (string menuName)
		{
		}
	}
}
