/*
 * Forwards game requests to the Android activity. Each public instance method passes its own Java
 * method name and arguments to CallJava, which fetches UnityPlayer.currentActivity and calls that
 * method on it. GetInstance lazily creates one shared instance. Per the tests, the static isJg
 * flag decides whether the main menu shows JgBtn.
 */
using UnityEngine;

/// <summary>
/// 调用安卓端（Java）：支付、广告、退出、更多游戏
/// </summary>
public class AndroidManager
{
	private static AndroidManager _instance = null;

	public static bool isJg = false;

	public static AndroidManager GetInstance ()	{
		if (_instance == null) {
			_instance = new AndroidManager ();
		}
		return _instance;
	}

	//调用当前 Activity 中的方法
	private void CallJava (string methodName, params object[] args) {
		// currentActivity is fetched again on every call, so a replaced activity, such as the one
		// each test installs, takes effect at once.
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
		jo.Call (methodName, args);
	}

	/// <summary>
	/// 支付
	/// </summary>
	/// <param name="index">支付方式</param>
	public void MyCallJava (int index) {
		CallJava ("MyCallJava", index);
	}

	//插屏广告
	public void ShowAD (int type) {
		CallJava ("ShowAD", type);
	}

	//横幅广告
	public void ShowBannerAD (int type) {
		CallJava ("ShowBannerAD", type);
	}

	public void CloseBannerAD () {
		CallJava ("CloseBannerAD");
	}

	public void ExitGame () {
		CallJava ("ExitGame");
	}

	public void MoreGames () {
		CallJava ("MoreGames");
	}

	//精改
	public void JGByGava () {
		CallJava ("JGByGava");
	}

	//资产
	public void ZC () {
		CallJava ("ZC");
	}

	//协议
	public void XY () {
		CallJava ("XY");
	}
}
