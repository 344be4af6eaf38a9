// Stand-in for the Unity engine's player loop and its static services: Application, Input,
// PlayerPrefs (kept in memory for the run), Debug, AudioListener, Screen and GUI. Engine is the
// stand-in's own part that the host (example/) and the tests drive: run a frame, press a key for a
// frame, find an object by name, load a scene (the old scene's objects destroyed, the host told to
// build the new one).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject> ();
		// 加载过的场景，按第一次加载的顺序（场景序号）
		public static List<string> scenes = new List<string> ();
		public static string loadedScene;
		public static Action<string> onLoadScene;
		public static List<string> gui = new List<string> ();
		public static RenderTexture screen;
		public static bool quit;
		public static int loads;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		internal static List<string> pending = new List<string> ();

		public static void Reset ()
		{
			foreach (GameObject go in objects.ToArray())
				Object.Destroy (go);
			scenes.Clear ();
			pending.Clear ();
			keys.Clear ();
			PlayerPrefs.DeleteAll ();
			quit = false;
		}

		public static void LoadScene (string name)
		{
			foreach (GameObject go in objects.ToArray())
				Object.Destroy (go);
			if (!scenes.Contains (name))
				scenes.Add (name);
			loadedScene = name;
			loads++;
			if (onLoadScene != null)
				onLoadScene (name);
		}

		public static void Press (KeyCode key)
		{
			keys.Add (key);
		}

		public static GameObject Find (string name)
		{
			return objects.FirstOrDefault (go => go.name == name);
		}

		// 一帧：Start（只一次）、Update、OnGUI、相机的 OnRenderImage，最后加载关卡
		public static void Frame ()
		{
			foreach (MonoBehaviour b in Live()) {
				if (!b.started && b.gameObject.activeSelf) {
					b.started = true;
					Call (b, "Start");
				}
			}
			CallActive ("Update");
			gui.Clear ();
			CallActive ("OnGUI");
			foreach (GameObject go in objects.ToArray())
				if (go.activeSelf && go.GetComponent<Camera> () != null)
					Render (go);
			keys.Clear ();
			string[] loads = pending.ToArray ();
			pending.Clear ();
			foreach (string name in loads)
				LoadScene (name);
		}

		static void CallActive (string methodName)
		{
			foreach (MonoBehaviour b in Live())
				if (b.gameObject.activeSelf)
					Call (b, methodName);
		}

		static List<MonoBehaviour> Live ()
		{
			return objects.Where (go => go.activeSelf).SelectMany (go => go.components.OfType<MonoBehaviour> ()).ToList ();
		}

		static void Render (GameObject camera)
		{
			RenderTexture image = new RenderTexture ();
			foreach (Component c in camera.components.ToArray()) {
				RenderTexture next = new RenderTexture ();
				if (Call (c, "OnRenderImage", image, next))
					image = next;
			}
			screen = image;
		}

		// 调用组件上的方法（任何访问级别）；异常像 Unity 一样只记日志
		internal static bool Call (Component c, string methodName, params object[] args)
		{
			MethodInfo m = c.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault (x => x.Name == methodName && x.GetParameters ().Length == args.Length);
			if (m == null || !c)
				return false;
			try {
				m.Invoke (c, args);
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
			}
			return true;
		}
	}

	public enum RuntimePlatform
	{
		IPhonePlayer,
		Android,
		LinuxPlayer,
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		/// <summary>
		/// loadedLevel is the scene's place in Engine.scenes, counted in first-load order, unlike
		/// Unity, where it is the build-settings index; LoadLevel(int) reads the same list.
		/// </summary>
		public static int loadedLevel {
			get { return Engine.scenes.IndexOf (Engine.loadedScene); }
		}

		public static string loadedLevelName {
			get { return Engine.loadedScene; }
		}

		// 关卡在这一帧结束时加载
		public static void LoadLevel (string name)
		{
			Engine.pending.Add (name);
		}

		public static void LoadLevel (int index)
		{
			LoadLevel (Engine.scenes [index]);
		}

		/// <summary>
		/// Quit only logs and sets Engine.quit, which Player's loop checks, unlike Unity, where
		/// Quit closes the player.
		/// </summary>
		public static void Quit ()
		{
			Debug.Log ("Application.Quit");
			Engine.quit = true;
		}
	}

	public enum KeyCode
	{
		Escape,
	}

	public struct Touch
	{
	}

	public static class Input
	{
		public static bool GetKey (KeyCode key)
		{
			return Engine.keys.Contains (key);
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return Engine.keys.Contains (key);
		}

		/// <summary>
		/// Always an empty array here, unlike Unity, which gives the touches of the current frame.
		/// </summary>
		public static Touch[] touches {
			get { return new Touch[0]; }
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			object value;
			return prefs.TryGetValue (key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			prefs [key] = value;
		}

		public static void SetString (string key, string value)
		{
			prefs [key] = value;
		}

		/// <summary>
		/// Only logs, since these prefs live in memory for the run, unlike Unity, where Save writes
		/// them to disk.
		/// </summary>
		public static void Save ()
		{
			Debug.Log ("PlayerPrefs.Save");
		}

		public static void DeleteAll ()
		{
			prefs.Clear ();
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.Error.WriteLine (message);
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public static class GUI
	{
		// 不画任何东西：记下按钮的文字，没有点击
		public static bool Button (Rect position, string text)
		{
			Engine.gui.Add (text);
			return false;
		}
	}
}
