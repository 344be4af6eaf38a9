// The host's part (what Unity and the scenes do): sets the platform to Android and gives Mad Level
// Manager its level order, builds in code the objects of each scene with the game's real components,
// and plays the game on typed lines, one a frame:
//   <object> <method>   sends that message (a button's click or a trigger), the object shown or hidden
//   key Escape          presses the key for that frame
//   load <scene>        loads a scene, as picking a level on the map does
// After each line it prints what the screen shows and what was asked of the Android side.
using System;
using System.Collections.Generic;
using com.unity3d.player;
using MadLevelManager;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
	public static void Setup ()
	{
		Application.platform = RuntimePlatform.Android;
		string[] levels = new string[19];
		for (int i = 0; i < levels.Length; i++)
			levels [i] = "snow" + (i + 1);
		MadLevel.levelOrder = levels;
		Engine.onLoadScene = Build;
	}

	// LoadingSceneToMap, Levels and other scenes hold none of the game's scripts
	public static void Build (string scene)
	{
		if (scene == "mainmenusnow")
			BuildMainMenu ();
		else if (Array.IndexOf (MadLevel.levelOrder, scene) >= 0)
			BuildLevel ();
	}

	static GameObject Hidden (string name)
	{
		GameObject go = new GameObject (name);
		go.SetActive (false);
		return go;
	}

	static void BuildMainMenu ()
	{
		GameObject quitPanel = Hidden ("QuitPanel");
		quitPanel.AddComponent<QuitGamePanelController> ();
		MainMenuController menu = new GameObject ("MainMenu").AddComponent<MainMenuController> ();
		menu.aboutPanel = Hidden ("AboutPanel");
		menu.spriteList = new List<Sprite> { new Sprite { name = "music_off" }, new Sprite { name = "music_on" } };
		menu.musicImg = new GameObject ("MusicBtn").AddComponent<Image> ();
		menu.quitGamePanel = quitPanel;
		menu.jgBtn = new GameObject ("JgBtn");
		menu.levelToLoad = "Levels";
	}

	static void BuildLevel ()
	{
		GameObject bike = new GameObject ("Bike");
		bike.tag = "2DMotorcycle";
		bike.AddComponent<Motorcycle2D> ();
		GameObject cam = new GameObject ("Camera");
		cam.transform.position = new Vector3 (0, 0, -10);
		cam.AddComponent<Camera> ();
		cam.AddComponent<CameraFollow2D> ().target = bike.transform;
		cam.AddComponent<GameCameraAudioListener> ();
		cam.AddComponent<SepiaToneEffect> ();
		cam.AddComponent<TwirlEffect> ();
		cam.AddComponent<VortexEffect> ();
		new GameObject ("Star1").AddComponent<starscript> ();
		new GameObject ("Star2").AddComponent<starscriptsecond> ();
		new GameObject ("Star3").AddComponent<starscriptthird> ();
		rebornContorl reborn = new GameObject ("Reborn").AddComponent<rebornContorl> ();
		reborn.reborn = new GameObject ("RebornBtn");
		reborn.rebornCoinNum = reborn.reborn.AddComponent<Text> ();
		reborn.coinContorl = Hidden ("CoinPanel");
		new GameObject ("EndScreen").AddComponent<restart> ();
		BuyIentensManager buy = Hidden ("BuyPanel").AddComponent<BuyIentensManager> ();
		buy.ShopPanel = Hidden ("ShopPanel");
		ShowIentens show = new GameObject ("ShowIentens").AddComponent<ShowIentens> ();
		show.intentsText = new GameObject ("Intents").AddComponent<Text> ();
		show.coinText = new GameObject ("Coins").AddComponent<Text> ();
		new GameObject ("SuccessPanel").AddComponent<SuccessPanel> ().panel = Hidden ("SuccessUI");
		new GameObject ("LoadMainMenu").AddComponent<LoadMainMenu> ();
		new GameObject ("MainLevel").AddComponent<MainLevel> ();
	}

	// 一行一帧；加载了新场景就再跑一帧（它的 Start）
	public static void Step ()
	{
		int loads = Engine.loads;
		Engine.Frame ();
		if (Engine.loads != loads)
			Engine.Frame ();
	}

	static void Print (ref int asked)
	{
		List<string> shown = new List<string> ();
		foreach (GameObject go in Engine.objects) {
			Text text = go.GetComponent<Text> ();
			Image image = go.GetComponent<Image> ();
			if (go.activeSelf)
				shown.Add (go.name + (text != null ? " \"" + text.text + "\"" : "") + (image != null ? " [" + image.overrideSprite.name + "]" : ""));
		}
		foreach (string label in Engine.gui)
			shown.Add ("GUI button \"" + label + "\"");
		Console.WriteLine ("[" + Engine.loadedScene + (AudioListener.pause ? ", sound paused" : "") + "] " + string.Join (", ", shown));
		List<string> java = UnityPlayer.currentActivity.asked;
		for (; asked < java.Count; asked++)
			Console.WriteLine ("  Android: " + java [asked]);
	}

	static void Main (string[] args)
	{
		Setup ();
		Engine.LoadScene (args.Length > 0 ? args [0] : "mainmenusnow");
		int asked = 0;
		Engine.Frame ();
		Print (ref asked);
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length != 2) {
				Console.WriteLine ("type: <object> <method> | key Escape | load <scene>");
				continue;
			}
			if (words [0] == "key")
				Engine.Press (Enum.Parse<KeyCode> (words [1]));
			else if (words [0] == "load")
				Application.LoadLevel (words [1]);
			else if (Engine.Find (words [0]) == null)
				Console.WriteLine ("no object " + words [0]);
			else
				Engine.Find (words [0]).SendMessage (words [1]);
			Step ();
			Print (ref asked);
		}
		if (Engine.quit)
			Console.WriteLine ("the game has quit");
	}
}
