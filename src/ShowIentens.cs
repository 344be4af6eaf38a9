/*
 * Shows the stamina and revive-coin counts stored in PlayerPrefs on two Text labels; 10 and 3
 * serve only as fallbacks while a key is unset. Start draws both labels. Setting the static
 * isCoinShow makes the next Update redraw the coins. Intents are redrawn only when
 * PlusCurrentIntents is called with isShow.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 显示体力（"currentIntents"）和复活币（"RebornCoin"）
/// </summary>
public class ShowIentens : MonoBehaviour {

	public static ShowIentens _instance = null;
	public static bool isCoinShow = false;
	public Text intentsText;
	public Text coinText;
	private int currentIntents = 10;
	private int rebornCoin = 3;

	void Awake () {
		_instance = this;
	}

	void Start () {
		ShowIntents ();
		ShowCoin ();
	}

	void Update () {
		//复活币变了：重新显示，然后清掉标志
		if (isCoinShow) {
			ShowCoin ();
			isCoinShow = false;
		}
	}

	/// <summary>
	/// 加体力（过关）
	/// </summary>
	public void PlusCurrentIntent (int num) {
		// The new value adds to the stored one, or to 10 while the key is unset: buying 18 gives
		// 10 + 18 = 28.
		PlayerPrefs.SetInt ("currentIntents", PlayerPrefs.GetInt ("currentIntents", currentIntents) + num);
	}

	/// <summary>
	/// 加体力（购买）
	/// </summary>
	public void PlusCurrentIntents (int num, bool isShow) {
		PlusCurrentIntent (num);
		if (isShow) {
			ShowIntents ();
		}
	}

	void ShowIntents () {
		intentsText.text = PlayerPrefs.GetInt ("currentIntents", currentIntents).ToString ();
	}

	void ShowCoin () {
		coinText.text = PlayerPrefs.GetInt ("RebornCoin", rebornCoin).ToString ();
	}
}
