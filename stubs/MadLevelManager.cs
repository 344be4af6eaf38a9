// Stand-in for the Mad Level Manager plug-in: the level order (the configuration that the host gives
// it), loading levels through it, and the player's profile of completed and locked levels and level
// booleans (stars), kept in PlayerPrefs.
using UnityEngine;

namespace MadLevelManager
{
	public class MadLevel
	{
		public static string[] levelOrder = new string[0];

		public static string currentLevelName {
			get { return Application.loadedLevelName; }
		}

		public static void LoadLevelByName (string levelName)
		{
			Application.LoadLevel (levelName);
		}

		public static bool HasNext ()
		{
			return GetNextLevelName () != null;
		}

		// 最后一关之后（或不在配置中）为 null
		public static string GetNextLevelName ()
		{
			int i = System.Array.IndexOf (levelOrder, currentLevelName);
			return i >= 0 && i + 1 < levelOrder.Length ? levelOrder [i + 1] : null;
		}

		public static void LoadNext ()
		{
			LoadLevelByName (GetNextLevelName ());
		}
	}

	public class MadLevelProfile
	{
		public static void SetLevelBoolean (string levelName, string property, bool value)
		{
			PlayerPrefs.SetInt ("MadLevel/" + levelName + "/" + property, value ? 1 : 0);
		}

		public static bool GetLevelBoolean (string levelName, string property, bool defaultValue = false)
		{
			return PlayerPrefs.GetInt ("MadLevel/" + levelName + "/" + property, defaultValue ? 1 : 0) == 1;
		}

		public static void SetCompleted (string levelName, bool completed)
		{
			SetLevelBoolean (levelName, "@completed", completed);
		}

		public static bool IsCompleted (string levelName)
		{
			return GetLevelBoolean (levelName, "@completed");
		}

		public static void SetLocked (string levelName, bool locked)
		{
			SetLevelBoolean (levelName, "@locked", locked);
		}

		public static bool IsLocked (string levelName)
		{
			return GetLevelBoolean (levelName, "@locked", true);
		}
	}
}
