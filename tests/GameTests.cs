/*
 * xUnit tests that drive the game's components through the engine. Each test calls Load, which
 * resets objects and PlayerPrefs, installs a fresh MainActivity with its own asked list and
 * payResult, loads one scene built by Player and runs its first frame. Tests then send the
 * messages that buttons and triggers would send and run frames so that queued loads and Updates
 * happen. They check objects, PlayerPrefs and what was asked of the Android side. Parallel runs
 * are disabled because the engine, PlayerPrefs and the game's flags are static. The last two tests
 * run HttpService against a local HttpListener and a closed port.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using com.unity3d.player;
using MadLevelManager;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests
{
	// 每个测试一个新的安卓端：不付款，除非测试自己设置
	MainActivity java = new MainActivity ();

	void Load (string scene)
	{
		// Setup runs first so the platform is Android and LoadScene builds the scene's objects
		// through Player.Build; it also undoes a platform change left by an earlier test.
		Player.Setup ();
		Engine.Reset ();
		// isReborn is static and would otherwise carry over into the next test.
		BuyIentensManager.isReborn = false;
		// The activity is installed before the load so that calls made in Awake and Start, such as
		// a level's ShowBannerAD 2, land in this test's list.
		UnityPlayer.currentActivity = java;
		Engine.LoadScene (scene);
		// This frame runs Start on every active component, as Player.Step does after a load.
		Engine.Frame ();
	}

	static GameObject Find (string name)
	{
		return Engine.Find (name);
	}

	static T Get<T> (string name) where T : Component
	{
		// Throws if no object has that name; gives null only when the object lacks the component.
		return Engine.Find (name).GetComponent<T> ();
	}

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void MenuStartShowsTheJgButtonByTheFlagAndStartsUmeng (bool isJg)
	{
		AndroidManager.isJg = isJg;
		// Cleared first, so the later check shows that this load started Umeng again.
		Umeng.Analytics.appKey = null;
		Load ("mainmenusnow");
		Assert.Equal (isJg, Find ("JgBtn").activeSelf);
		Assert.Equal ("YOUR_UMENG_APP_KEY", Umeng.Analytics.appKey);
	}

	[Fact]
	public void PlayResetsTheLevelsAndLoadsTheMapThenLevels ()
	{
		Load ("mainmenusnow");
		// snow1 and snow19 are the first and last entries of Player's level order.
		PlayerPrefs.SetInt ("snow1", 2);
		PlayerPrefs.SetInt ("snow19", 4);
		Find ("MainMenu").SendMessage ("PlayGame");
		Engine.Frame ();
		// The default of -1 tells a stored 0 apart from a key that was deleted.
		Assert.Equal (0, PlayerPrefs.GetInt ("snow1", -1));
		Assert.Equal (0, PlayerPrefs.GetInt ("snow19", -1));
		// Engine.scenes keeps first-load order, so this checks that both loads happened, the map's
		// loading scene before Levels.
		Assert.Equal (new[] { "mainmenusnow", "LoadingSceneToMap", "Levels" }, Engine.scenes);
	}

	[Fact]
	public void MusicSwitchShowsItsSpriteAndPausesTheLevelSound ()
	{
		// isMusic is static, so it is set to true at the start and again at the end, leaving sound
		// on for other tests.
		MainMenuController.isMusic = true;
		Load ("snow1");
		Assert.False (AudioListener.pause);
		Load ("mainmenusnow");
		Assert.Equal ("music_on", Get<Image> ("MusicBtn").overrideSprite.name);
		Find ("MainMenu").SendMessage ("IsMusic");
		Engine.Frame ();
		Assert.Equal ("music_off", Get<Image> ("MusicBtn").overrideSprite.name);
		// LoadLevel only queues the scene. The next frame loads it at its end, so only Awake has
		// run on the new level's components when pause is checked.
		Application.LoadLevel ("snow1");
		Engine.Frame ();
		Assert.True (AudioListener.pause);
		MainMenuController.isMusic = true;
	}

	[Fact]
	public void AboutPanelBlocksPlayQuitAndMusicWhileOpen ()
	{
		MainMenuController.isMusic = true;
		Load ("mainmenusnow");
		GameObject menu = Find ("MainMenu");
		menu.SendMessage ("About");
		menu.SendMessage ("PlayGame");
		menu.SendMessage ("Quite");
		menu.SendMessage ("IsMusic");
		// The frame lets any level load queued by PlayGame happen before the scene is checked.
		Engine.Frame ();
		Assert.True (Find ("AboutPanel").activeSelf);
		Assert.Equal ("mainmenusnow", Engine.loadedScene);
		Assert.Empty (java.asked);
		Assert.True (MainMenuController.isMusic);
		menu.SendMessage ("QuitAboutPanel");
		// QuitAboutPanel takes effect at once, without a frame.
		Assert.False (Find ("AboutPanel").activeSelf);
	}

	[Fact]
	public void EscapeAndTheQuitButtonExitThroughTheJavaSideAndTheQuitPanelQuitsOrHides ()
	{
		Load ("mainmenusnow");
		// Press holds Escape for one frame only, because Frame clears the key set at its end.
		Engine.Press (KeyCode.Escape);
		Engine.Frame ();
		Assert.True (Engine.quit);
		// ExitGame on the activity calls Application.Quit, which only sets this flag, so the test
		// can clear it and go on.
		Engine.quit = false;
		Find ("MainMenu").SendMessage ("Quite");
		Assert.True (Engine.quit);
		Assert.Equal (new[] { "ExitGame", "ExitGame" }, java.asked);
		GameObject panel = Find ("QuitPanel");
		// The quit panel is built hidden, so it is shown by hand before its buttons are tried.
		panel.SetActive (true);
		panel.SendMessage ("QuitGame_Cancel");
		Assert.False (panel.activeSelf);
		Engine.quit = false;
		panel.SendMessage ("QuitGame_OK");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void MenuLinksReachTheJavaSide ()
	{
		Load ("mainmenusnow");
		foreach (string button in new[] { "MoreGame", "JG", "ZCPanel", "XYPanel" })
			Find ("MainMenu").SendMessage (button);
		// asked is compared as a sequence, so each button must reach its Java method in this
		// order.
		Assert.Equal (new[] { "MoreGames", "JGByGava", "ZC", "XY" }, java.asked);
	}

	[Fact]
	public void EachStarRecordsItsOwnStarAndIsRemoved ()
	{
		Load ("snow2");
		Find ("Star2").SendMessage ("OnTriggerEnter");
		// GetLevelBoolean reads the PlayerPrefs key MadLevel/snow2/star_1, which the load cleared;
		// Star2 must not have set it.
		Assert.False (MadLevelProfile.GetLevelBoolean ("snow2", "star_1"));
		Find ("Star1").SendMessage ("OnTriggerEnter");
		Find ("Star3").SendMessage ("OnTriggerEnter");
		for (int i = 1; i <= 3; i++) {
			Assert.True (MadLevelProfile.GetLevelBoolean ("snow2", "star_" + i));
			// Find gives null because Destroy removes the object from Engine.objects at once.
			Assert.Null (Find ("Star" + i));
		}
	}

	[Fact]
	public void ReviveSpendsACoinRevivesTheBikeAndClosesTheBanner ()
	{
		Load ("snow1");
		// With RebornCoin unset, the button shows 3, the same fallback that ShowIentens uses.
		Assert.Equal ("3", Get<Text> ("RebornBtn").text);
		Motorcycle2D bike = Get<Motorcycle2D> ("Bike");
		bike.crashed = true;
		Find ("Reborn").SendMessage ("RebornClick");
		Engine.Frame ();
		Assert.Equal ("2", Get<Text> ("RebornBtn").text);
		Assert.Equal ("2", Get<Text> ("Coins").text);
		Assert.False (bike.crashed);
		// Last() is used because the level's Start has already asked for ShowBannerAD 2.
		Assert.Equal ("CloseBannerAD", java.asked.Last ());
	}

	[Fact]
	public void ReviveOfTheLastCoinShowsTheCoinPanelAndWithoutABikeStillClosesTheBanner ()
	{
		Load ("snow1");
		// Set after the load, since Load clears PlayerPrefs; this click spends the last coin.
		PlayerPrefs.SetInt ("RebornCoin", 1);
		// With the bike destroyed, no object has the 2DMotorcycle tag, so this checks that the
		// banner is closed even then.
		Object.Destroy (Find ("Bike"));
		Find ("Reborn").SendMessage ("RebornClick");
		Assert.True (Find ("CoinPanel").activeSelf);
		Assert.False (Find ("RebornBtn").activeSelf);
		Assert.Equal ("CloseBannerAD", java.asked.Last ());
	}

	[Fact]
	public void EndScreenResumesRestartsAndGoesToTheMenu ()
	{
		Load ("snow3");
		// The level's Start asks for the banner first, so it sits at index 0 and the resume's
		// CloseBannerAD at index 1.
		Assert.Equal ("ShowBannerAD 2", java.asked [0]);
		Motorcycle2D bike = Get<Motorcycle2D> ("Bike");
		bike.paused = true;
		Find ("EndScreen").SendMessage ("OnClick_ResumeBtn");
		Assert.False (bike.paused);
		Assert.Equal ("CloseBannerAD", java.asked [1]);
		Find ("EndScreen").SendMessage ("OnClick_RestartBtn");
		Engine.Frame ();
		Assert.Equal (1, PlayerPrefs.GetInt ("snow3"));
		Assert.Equal ("snow3", Engine.loadedScene);
		// The reload destroys the old objects and builds new ones, so the Bike found now is a
		// different component.
		Assert.NotSame (bike, Get<Motorcycle2D> ("Bike"));
		Find ("EndScreen").SendMessage ("OnClick_MainMenuBtn");
		Engine.Frame ();
		Assert.Equal ("mainmenusnow", Engine.loadedScene);
	}

	[Fact]
	public void EscapeInALevelReturnsToTheMainMenu ()
	{
		Load ("snow1");
		Engine.Press (KeyCode.Escape);
		Engine.Frame ();
		Assert.Equal ("mainmenusnow", Engine.loadedScene);
		// In a level, Escape leads back to the menu without asking the Java side to exit.
		Assert.False (Engine.quit);
	}

	[Fact]
	public void CameraFollowsTheBikeAndKeepsItsDepth ()
	{
		Load ("snow1");
		Find ("Bike").transform.position = new Vector3 (5, 3, 0);
		// The engine only calls Start, Update and OnGUI, and Start has already run, so the follow
		// happens in Update; z stays at the -10 that BuildLevel set.
		Engine.Frame ();
		Vector3 cam = Find ("Camera").transform.position;
		Assert.Equal ((5f, 3f, -10f), (cam.x, cam.y, cam.z));
	}

	[Fact]
	public void CameraImageGoesThroughSepiaTwirlAndVortex ()
	{
		Load ("snow1");
		// Render passes each component's OnRenderImage output on to the next in AddComponent
		// order, so screen is the vortex result, its source is the twirl's, and that one's source
		// is the sepia's.
		RenderTexture vortex = Engine.screen, twirl = vortex.source, sepia = twirl.source;
		Assert.Equal (0.4f, vortex.material.GetVector ("_Radius").x);
		Assert.Equal (0.3f, twirl.material.GetVector ("_Radius").y);
		Assert.Equal (50f, twirl.material.GetFloat ("_Angle"));
		Assert.Equal (0.5f, vortex.material.GetVector ("_Center").y);
		Assert.NotNull (sepia.material);
	}

	[Fact]
	public void DebugButtonShowsTheTouchesAndIgnoreRaycastLetsClicksThrough ()
	{
		Load ("snow1");
		// The button's label is Input.touches turned into a string, which for an array is its type
		// name.
		Assert.Equal (new[] { "UnityEngine.Touch[]" }, Engine.gui);
		// IgnoreRaycast can sit on any object; AddComponent runs its Awake. Returning false for a
		// point lets clicks through.
		IgnoreRaycast filter = Find ("SuccessUI").AddComponent<IgnoreRaycast> ();
		Assert.False (filter.IsRaycastLocationValid (new Vector2 (1, 1), null));
	}

	[Fact]
	public void ShopButtonOpensTheShopAndHidesItsPanel ()
	{
		Load ("snow1");
		GameObject panel = Find ("BuyPanel");
		panel.SetActive (true);
		panel.SendMessage ("OnClickBuy");
		Assert.True (Find ("ShopPanel").activeSelf);
		Assert.False (panel.activeSelf);
	}

	[Theory]
	[InlineData ("OnClickBuyInShopBy_SixYuan", 3, "28")]
	[InlineData ("OnClickBuyInShopBy_TenYuan", 2, "70")]
	[InlineData ("OnClickBuyInShopBy_TwentyYuan", 1, "160")]
	public void PaidIntentsAreAddedShownAndTheLevelReloads (string buy, int index, string intents)
	{
		Load ("snow1");
		// The activity answers MyCallJava at once with payResult, so each effect can be checked
		// right after the message. Index 1 of asked follows the level's banner request.
		java.payResult = "STATE_COMPLETE_OK";
		ShowIentens shown = Get<ShowIentens> ("ShowIentens");
		Find ("BuyPanel").SendMessage (buy);
		Assert.Equal ("MyCallJava " + index, java.asked [1]);
		// 10 (the fallback) plus 18, 60 or 150 gives 28, 70 or 160.
		Assert.Equal (intents, shown.intentsText.text);
		Assert.True (Find ("SuccessUI").activeSelf);
		Engine.Frame ();
		// A paid purchase queues a reload of the level, so after the frame a new ShowIentens
		// exists.
		Assert.NotSame (shown, Get<ShowIentens> ("ShowIentens"));
	}

	[Theory]
	[InlineData ("STATE_COMPLETE_FAIL")]
	[InlineData ("STATE_COMPLETE_CANCEL")]
	public void UnpaidPurchaseShowsTheFullScreenAd (string result)
	{
		Load ("snow1");
		java.payResult = result;
		Find ("BuyPanel").SendMessage ("OnClickBuyInShopBy_SixYuan");
		Assert.Equal ("ShowAD 1", java.asked.Last ());
		// -1 shows that currentIntents was never written.
		Assert.Equal (-1, PlayerPrefs.GetInt ("currentIntents", -1));
	}

	[Fact]
	public void PaidJumpCompletesTheLevelUnlocksAndLoadsTheNext ()
	{
		Load ("snow1");
		java.payResult = "STATE_COMPLETE_OK";
		GameObject panel = Find ("BuyPanel");
		panel.SendMessage ("OnClik_JumpNextBtn");
		// On Android the jump button leaves the panel open for the purchase; off Android it hides
		// it, as a later test shows.
		Assert.True (panel.activeSelf);
		panel.SendMessage ("OnClickBuy_JumpLevel");
		Assert.Equal ("MyCallJava 0", java.asked [1]);
		// 11 is the fallback of 10 plus the 1 that PlusCurrentIntent adds.
		Assert.Equal (11, PlayerPrefs.GetInt ("currentIntents"));
		Assert.True (MadLevelProfile.IsCompleted ("snow1"));
		// IsLocked defaults to true, so false means snow2 was explicitly unlocked.
		Assert.False (MadLevelProfile.IsLocked ("snow2"));
		Engine.Frame ();
		// In Player's order, the level after snow1 is snow2.
		Assert.Equal ("snow2", Engine.loadedScene);
	}

	[Fact]
	public void PaidJumpFromTheLastLevelGoesBackToLevels ()
	{
		Load ("snow19");
		java.payResult = "STATE_COMPLETE_OK";
		Find ("BuyPanel").SendMessage ("OnClickBuy_JumpLevel");
		Engine.Frame ();
		Assert.True (MadLevelProfile.IsCompleted ("snow19"));
		// snow19 is last in levelOrder, so GetNextLevelName gives null and the jump goes to
		// Levels.
		Assert.Equal ("Levels", Engine.loadedScene);
	}

	[Theory]
	[InlineData ("OnClickBuy_WuYuan", 5, 5, false)]
	[InlineData ("OnClickBuy_ShiYuan", 6, 10, false)]
	[InlineData ("OnClickBuy_ErShiYuan", 7, 22, false)]
	[InlineData ("OnClickBuyInShopBy_WuYuan", 5, 6, true)]
	[InlineData ("OnClickBuyInShopBy_ShiYuan", 6, 11, true)]
	[InlineData ("OnClickBuyInShopBy_ErShiYuan", 7, 23, true)]
	[InlineData ("OnClickBuy_Revevie", 4, 3, false)]
	public void PaidRevivePurchasesAddCoinsAndReviveTheBike (string buy, int index, int coins, bool stillCrashed)
	{
		Load ("snow1");
		java.payResult = "STATE_COMPLETE_OK";
		Motorcycle2D bike = Get<Motorcycle2D> ("Bike");
		bike.crashed = true;
		Find ("BuyPanel").SendMessage (buy);
		// The frame gives the labels' Update a chance to redraw before they are read.
		Engine.Frame ();
		Assert.Equal ("MyCallJava " + index, java.asked [1]);
		Assert.Equal (coins.ToString (), Get<Text> ("RebornBtn").text);
		Assert.Equal (coins.ToString (), Get<Text> ("Coins").text);
		Assert.Equal (stillCrashed, bike.crashed);
	}

	[Theory]
	[InlineData ("OnClik_JumpNextBtn", 5, 0, "snow1")]
	[InlineData ("OnClik_JumpNextBtn", 0, 0, "Levels")]
	[InlineData ("OnClickBuyInShopBy_SixYuan", 0, 1, "snow1")]
	[InlineData ("OnClickBuy_WuYuan", 5, 0, "Levels")]
	public void CancelGoesBackToLevelsOnlyWhenIntentsAreSpent (string opened, int intents, int infinite, string scene)
	{
		Load ("snow1");
		// Set after the load, since Load clears PlayerPrefs. With infinite 1, zero intents still
		// stays in the level.
		PlayerPrefs.SetInt ("currentIntents", intents);
		PlayerPrefs.SetInt ("infinite", infinite);
		GameObject panel = Find ("BuyPanel");
		panel.SendMessage (opened);
		panel.SendMessage ("OnClickCancel");
		Assert.False (panel.activeSelf);
		Engine.Frame ();
		Assert.Equal (scene, Engine.loadedScene);
	}

	[Fact]
	public void OffAndroidNothingIsAskedAndAnUnknownResultChangesNothing ()
	{
		Load ("snow1");
		foreach (RuntimePlatform platform in new[] { RuntimePlatform.LinuxPlayer, RuntimePlatform.IPhonePlayer }) {
			Application.platform = platform;
			// Neither Linux nor iPhone asks the Java side for the purchase.
			Find ("BuyPanel").SendMessage ("OnClickBuyInShopBy_SixYuan");
		}
		Application.platform = RuntimePlatform.LinuxPlayer;
		Find ("BuyPanel").SendMessage ("OnClik_JumpNextBtn");
		Assert.False (Find ("BuyPanel").activeSelf);
		// Set back to Android so that only the unknown result, not the platform, can explain why
		// nothing changes.
		Application.platform = RuntimePlatform.Android;
		InAppPayments pay = InAppPayments.GetInstance ();
		pay.ChangePayType (EnumPayInfo.PayType.Buy18Intent);
		pay.GetJavaResulte ("STATE_UNKNOWN");
		// Only the banner from the level's Start was asked: no payment and no full-screen ad.
		Assert.Equal (new[] { "ShowBannerAD 2" }, java.asked);
		Assert.Equal (-1, PlayerPrefs.GetInt ("currentIntents", -1));
	}

	static int FreePort ()
	{
		// Port 0 lets the system pick a free port. It is released at once, so a test can use it
		// for its own server or as a port where nothing listens.
		TcpListener l = new TcpListener (IPAddress.Loopback, 0);
		l.Start ();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop ();
		return port;
	}

	[Fact]
	public void PostTriesAgainUntilTheServerAnswers ()
	{
		string url = "http://127.0.0.1:" + FreePort () + "/";
		HttpListener server = new HttpListener ();
		server.Prefixes.Add (url);
		server.Start ();
		Task.Run (() => {
			for (int i = 0; i < 2; i++) {
				HttpListenerContext ctx = server.GetContext ();
				string body = new StreamReader (ctx.Request.InputStream).ReadToEnd ();
				// The first request gets 500 and the second 200, so Post succeeds only if it tries
				// again after the error.
				ctx.Response.StatusCode = i == 0 ? 500 : 200;
				// The server echoes the body and the content type, so the assertion checks that
				// both reached it.
				ctx.Response.OutputStream.Write (Encoding.UTF8.GetBytes (body + " as " + ctx.Request.ContentType));
				ctx.Response.Close ();
			}
		});
		bool ok = false;
		string text = null;
		// The asserts right after this call rely on Post having run its callback before it
		// returns.
		HttpService.Instance.Post (url, "{\"a\":1}", (s, t) => { ok = s; text = t; });
		server.Stop ();
		Assert.True (ok);
		Assert.Equal ("{\"a\":1} as text/json", text);
	}

	[Fact]
	public void GetGivesUpAfterThreeTriesASecondApart ()
	{
		bool ok = true;
		Stopwatch watch = Stopwatch.StartNew ();
		// Nothing listens on this port, so every try fails; three tries a second apart leave two
		// one-second waits, at least 2000 ms.
		HttpService.Instance.Get ("http://127.0.0.1:" + FreePort () + "/", (s, t) => ok = s);
		Assert.False (ok);
		Assert.True (watch.ElapsedMilliseconds >= 2000);
	}
}
