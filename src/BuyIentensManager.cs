/*
 * Turns UI button clicks into purchase requests. Each handler stores a pay type in currentPayType
 * and passes it to InAppPayments, which makes the purchase and grants the reward. Some handlers
 * also set the static flags InAppPayments.NoIntents or isReborn, which InAppPayments reads when a
 * purchase succeeds. OnClickCancel later uses currentPayType to decide whether closing the dialog
 * sends the player back to the Levels scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyIentensManager : MonoBehaviour {

	public Text textDes;
	public GameObject ShopPanel;
	public GameObject secondChooseUI;
	/// <summary>
	/// Only a fallback: OnClickCancel replaces it with the saved "currentIntents" preference and
	/// uses 10 only when nothing is saved.
	/// </summary>
	private int currentIntents = 10;

	private EnumPayInfo.PayType currentPayType;
	private GameObject _bike;


	/// <summary>
	/// Static so InAppPayments can read it. When a Five, Ten or Twenty yuan purchase succeeds with
	/// this set, the bike is revived and the flag is cleared.
	/// </summary>
	public static bool isReborn;

	public static BuyIentensManager _instance = null;
	void Awake()
	{
		// Each Awake overwrites the reference, so the most recently woken instance is the one
		// exposed.
		_instance = this;
	}
	/// <summary>
	/// 点击第一块
	/// </summary>
	public void OnClickBuy() {
		Debug.Log ("OnClickBuy()");
		ShopPanel.SetActive (true);
		// Opens the shop panel and hides this dialog.
		gameObject.SetActive (false);
	}

	/// <summary>
	/// 6元
	/// </summary>
	public void OnClickBuyInShopBy_SixYuan(){
		// Marks a purchase made after running out of points, so on success InAppPayments reloads
		// the current scene. ResultPurchase clears the flag after any result.
		InAppPayments.NoIntents = true;
		currentPayType = EnumPayInfo.PayType.Buy18Intent;
		InAppPayments.GetInstance ().RequestPurchase (currentPayType);
	}
	/// <summary>
	/// 10元
	/// </summary>
	public void OnClickBuyInShopBy_TenYuan(){
		InAppPayments.NoIntents = true;
		currentPayType = EnumPayInfo.PayType.Buy60Intent;
		InAppPayments.GetInstance ().RequestPurchase (currentPayType);
	}
	/// <summary>
	/// 20元
	/// </summary>
	public void OnClickBuyInShopBy_TwentyYuan(){
		InAppPayments.NoIntents = true;
		currentPayType = EnumPayInfo.PayType.Buy150Intent;
		InAppPayments.GetInstance ().RequestPurchase (currentPayType);
	}

	/// <summary>
	/// 1.99元过关
	/// </summary>
	public void OnClickBuy_JumpLevel(){
		InAppPayments.GetInstance ().RequestPurchase (EnumPayInfo.PayType.Jump_level);
	}
	/// <summary>
	/// 五元
	/// </summary>
	public void OnClickBuy_WuYuan(){
		// With isReborn set, the reward revives the bike and grants one coin fewer than the
		// matching shop handler below; for Five_yuan that is 2 coins plus a revive instead of 3.
		isReborn = true;
		currentPayType = EnumPayInfo.PayType.Five_yuan;
		InAppPayments.GetInstance ().RequestPurchase (currentPayType);
	}
	/// <summary>
	/// 十元
	/// </summary>
	public void OnClickBuy_ShiYuan(){
		isReborn = true;
		currentPayType = EnumPayInfo.PayType.Ten_yuan;
		InAppPayments.GetInstance ().RequestPurchase (currentPayType);
	}
	/// <summary>
	/// 二十 元
	/// </summary>
	public void OnClickBuy_ErShiYuan(){
		isReborn = true;
		currentPayType = EnumPayInfo.PayType.Twenty_yuan;
		InAppPayments.GetInstance ().RequestPurchase (currentPayType);
	}


	/// <summary>
	/// 购点
	/// </summary>
	public void OnClickBuyInShopBy_WuYuan(){
		// Same pay types as the OnClickBuy_ handlers above, but these do not set isReborn, so a
		// success adds the full coin amount without a revive.
		currentPayType = EnumPayInfo.PayType.Five_yuan;
		InAppPayments.GetInstance ().RequestPurchase (currentPayType);
	}
	/// <summary>
	/// 购点
	/// </summary>
	public void OnClickBuyInShopBy_ShiYuan(){
		currentPayType = EnumPayInfo.PayType.Ten_yuan;
		InAppPayments.GetInstance ().RequestPurchase (currentPayType);
	}
	/// <summary>
	/// 购点
	/// </summary>
	public void OnClickBuyInShopBy_ErShiYuan(){
		currentPayType = EnumPayInfo.PayType.Twenty_yuan;
		InAppPayments.GetInstance ().RequestPurchase (currentPayType);
	}

	/// <summary>
	/// 两元复活
	/// </summary>
	public void OnClickBuy_Revevie(){
		currentPayType = EnumPayInfo.PayType.Cantinue_reborn;
		InAppPayments.GetInstance ().RequestPurchase (currentPayType);
		Debug.Log ("两元复活！");
	}
	public void OnClickCancel() {
		// Points packs and level skips keep the player in the scene unless they are out of points.
		// Every other pay type, including Cantinue_reborn and the coin packs, returns to the
		// Levels map.
		switch (currentPayType) {
		case EnumPayInfo.PayType.Buy18Intent:
		case EnumPayInfo.PayType.Buy60Intent:
		case EnumPayInfo.PayType.Buy150Intent:
		case EnumPayInfo.PayType.Jump_level:
			// Reads the saved count. For example, a saved 0 with "infinite" not equal to 1 loads
			// Levels; with "infinite" set to 1 the panel only closes.
			currentIntents = PlayerPrefs.GetInt ("currentIntents", currentIntents);
			int isInfinite = PlayerPrefs.GetInt ("infinite", 0);
			if (isInfinite != 1 && currentIntents <= 0) {
				MadLevelManager.MadLevel.LoadLevelByName ("Levels");
			}
			gameObject.SetActive (false);
			break;
		default:
			MadLevelManager.MadLevel.LoadLevelByName ("Levels");
			gameObject.SetActive (false);
			break;
		}
	}

	/// <summary>
	/// 付费跳关
	/// </summary>
	public void OnClik_JumpNextBtn() {
		// The dialog opens only on Android and iPhone players; on other platforms the click does
		// nothing.
		if (Application.platform == RuntimePlatform.Android) {
			JumpNextFun ();
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			JumpNextFun ();
		}
	}


	/// <summary>
	/// 弹出购买跳关界面
	/// </summary>
	public void JumpNextFun() {
		gameObject.SetActive (true);
		// Storing Jump_level makes a later OnClickCancel take the points-check branch.
		currentPayType = EnumPayInfo.PayType.Jump_level;
	}

}
