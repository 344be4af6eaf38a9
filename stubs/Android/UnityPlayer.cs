// Stand-in for the game's Android (Java) side: Unity's UnityPlayer class and the game's activity with
// its pay and ad SDKs. Nothing is ever paid here: a pay request answers "STATE_COMPLETE_FAIL", the Unity
// way (a message GetJavaResulte to the object "InAppPayments"), unless a test sets payResult itself.
// Every call is kept in asked and logged; ExitGame quits the player.
using System.Collections.Generic;
using UnityEngine;

namespace com.unity3d.player
{
	public class UnityPlayer
	{
		public static MainActivity currentActivity = new MainActivity ();

		public static void UnitySendMessage (string objectName, string methodName, string message)
		{
			GameObject go = Engine.Find (objectName);
			if (go == null)
				Debug.Log ("UnitySendMessage: no object " + objectName);
			else
				go.SendMessage (methodName, message);
		}
	}

	public class MainActivity
	{
		public string payResult = "STATE_COMPLETE_FAIL";
		public List<string> asked = new List<string> ();

		void Ask (string what)
		{
			asked.Add (what);
			Debug.Log ("Java: " + what);
		}

		public void MyCallJava (int index)
		{
			Ask ("MyCallJava " + index);
			UnityPlayer.UnitySendMessage ("InAppPayments", "GetJavaResulte", payResult);
		}

		public void ShowAD (int type)
		{
			Ask ("ShowAD " + type);
		}

		public void ShowBannerAD (int type)
		{
			Ask ("ShowBannerAD " + type);
		}

		public void CloseBannerAD ()
		{
			Ask ("CloseBannerAD");
		}

		public void ExitGame ()
		{
			Ask ("ExitGame");
			Application.Quit ();
		}

		public void MoreGames ()
		{
			Ask ("MoreGames");
		}

		public void JGByGava ()
		{
			Ask ("JGByGava");
		}

		public void ZC ()
		{
			Ask ("ZC");
		}

		public void XY ()
		{
			Ask ("XY");
		}
	}
}
