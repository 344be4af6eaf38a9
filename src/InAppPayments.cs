/*
 * Singleton that drives paid purchases. RequestPurchase stores the pay type in payState and, on
 * Android, sends a fixed index to AndroidManager. The result comes back as a string through
 * GetJavaResulte. ResultPurchase applies the reward for the stored payState only on
 * STATE_COMPLETE_OK and shows an ad on cancel or fail. Rewards add points through ShowIentens,
 * mark the level passed and load the next one, revive the tagged bike, or add reborn coins in
 * PlayerPrefs. Because payState is shared, a new request before the result arrives changes which
 * reward is granted.
 */
using UnityEngine;

public class InAppPayments : MonoBehaviour
{
	private static InAppPayments _instance = null;

	private EnumPayInfo.PayType payState;

	/// <summary>
	/// Starting coin count, used when no "RebornCoin" preference has been saved yet.
	/// </summary>
	private int reborn = 3;

	/// <summary>
	/// Set by callers before a points purchase. When true, a successful points purchase reloads the
	/// current scene; ResultPurchase clears it after every result.
	/// </summary>
	public static bool NoIntents;

	private GameObject  _bike;

	void Awake (){
		_instance = this;
	}


	/// <summary>
	/// Creates a host object on first use if no instance has woken yet.
	/// </summary>
	public static InAppPayments GetInstance ()	{
		if (_instance == null ) {
			_instance = new GameObject ("InAppPayments").AddComponent<InAppPayments> ();
        }
		return _instance;
	}
		

	/// <summary>
	/// 用户选择支付方式
	/// </summary>
	/// <param name="index">选择的支付方式</param>
	public void choosePay(int index){
		Debug.Log ("index====================" + index);
		AndroidManager.GetInstance ().MyCallJava (index);
	}

	/// <summary>
	/// 安卓支付
	/// </summary>
	/// <param name="payType">支付类型</param>
	public void RequestPurchase(EnumPayInfo.PayType payType) {
		this.payState = payType;
		if (Application.platform == RuntimePlatform.Android) {
			// Index mapping: Jump_level 0, Buy150Intent 1, Buy60Intent 2, Buy18Intent 3,
			// Cantinue_reborn 4, Five_yuan 5, Ten_yuan 6, Twenty_yuan 7. Any other type resets
			// payState to None and sends nothing.
			switch (payType) {
			case EnumPayInfo.PayType.Jump_level://1.99过关
				choosePay(0);
				break;
			case EnumPayInfo.PayType.Buy18Intent:
				choosePay (3);//6元  18点
				break;
			case EnumPayInfo.PayType.Buy60Intent:
				choosePay (2);//10元  60点
				break;
			case EnumPayInfo.PayType.Buy150Intent:
				choosePay (1);//20元  150点
				break;
			case EnumPayInfo.PayType.Cantinue_reborn:
				choosePay (4);//低价原地复活
				break;
			case EnumPayInfo.PayType.Five_yuan:
				choosePay (5);//5元
				break;
			case EnumPayInfo.PayType.Ten_yuan:
				choosePay (6);//10元
				break;
			case EnumPayInfo.PayType.Twenty_yuan:
				choosePay (7);//20元
				break;
			default:
				this.payState = EnumPayInfo.PayType.None;
				break;
			}
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
		}
	}

    /// <summary>
    /// 安卓不足支付方式
    /// </summary>
    /// <param name="payType"></param>
    public void RequestPurchaseNoIntents(EnumPayInfo.PayType payType) 
    {
		// Same as RequestPurchase, except a successful points purchase also reloads the scene.
		InAppPayments.NoIntents = true;
        RequestPurchase(payType);

    }

    /// <summary>
    /// 改变支付方式
    /// </summary>
    /// <param name="pay"></param>
    public void ChangePayType(EnumPayInfo.PayType pay)
    {
        // Changes which reward a pending result will grant, without sending a new request.
        payState = pay;
    }



    public void GetJavaResulte(string strJavaResulte)
    {
        Debug.Log("result====================" + strJavaResulte + "====");
        ResultPurchase(strJavaResulte);
    }

    //是否交易成功
    private void ResultPurchase(string payResultType)
    {
        Debug.Log ("????????????????" + payResultType);
        switch (payResultType)
        {
            case "STATE_COMPLETE_CANCEL":
                AndroidManager.GetInstance().ShowAD(1);
                break;
            case "STATE_COMPLETE_OK":
			Debug.Log("STATE_COMPLETE_OK????????????????");
                IsSuccessPurchase(payState);
                // Stores "AD" under isShowAD after any successful purchase.
                PlayerPrefs.SetString("isShowAD", "AD");
                break;
            case "STATE_COMPLETE_FAIL":
                AndroidManager.GetInstance().ShowAD(1);
                break;
            // An unrecognised result grants nothing, but NoIntents is still cleared below.
            default:
                break;
        }
        NoIntents = false;
    }

    //是否付费成功
    private void IsSuccessPurchase(EnumPayInfo.PayType payType)
    {
		Debug.Log ("IsSuccessPurchase????????????????" + payType);
		// Read before the switch so coin packs add to the saved total. With nothing saved, a shop
		// Five_yuan purchase gives 3 + 3 = 6.
		int rebornCoins=PlayerPrefs.GetInt("RebornCoin",reborn);
        switch (payType)
        {
		case EnumPayInfo.PayType.Jump_level://过关
			ShowIentens._instance.PlusCurrentIntent (1);
			MadLevelManager.MadLevelProfile.SetCompleted (MadLevelManager.MadLevel.currentLevelName, true);
			MadLevelManager.MadLevelProfile.SetLocked (MadLevelManager.MadLevel.GetNextLevelName (), false);
			// Destroys this payment object before loading; GetInstance then creates a fresh one on
			// its next call.
			Destroy (this.transform.gameObject);
			if (MadLevelManager.MadLevel.HasNext()) {
				MadLevelManager.MadLevel.LoadNext();    
			} else {
				MadLevelManager.MadLevel.LoadLevelByName("Levels");    
			}
			break;
		case EnumPayInfo.PayType.Buy18Intent://18点
			ShowIentens._instance.PlusCurrentIntents (18,true);
			SuccessPanel.GetInstance ().ShowPanel ();
			if (InAppPayments.NoIntents == true) {
				// Reloads the active scene so play restarts with the added points when the
				// purchase followed running out.
				Application.LoadLevel (Application.loadedLevel);
			}
			break;
		case EnumPayInfo.PayType.Buy60Intent://60点
			ShowIentens._instance.PlusCurrentIntents (60,true);
			SuccessPanel.GetInstance ().ShowPanel ();
			if (InAppPayments.NoIntents == true) {
				Application.LoadLevel (Application.loadedLevel);
			}
			break;
		case EnumPayInfo.PayType.Buy150Intent://150点
			ShowIentens._instance.PlusCurrentIntents (150,true);
			SuccessPanel.GetInstance ().ShowPanel ();
			if (InAppPayments.NoIntents == true) {
				Application.LoadLevel (Application.loadedLevel);
			}
			break;
		case EnumPayInfo.PayType.Cantinue_reborn://低价原地复活
			Debug.Log("原地复活！");
			// Finds the bike by its "2DMotorcycle" tag; SendMessage calls its YesRevive method.
			_bike=GameObject.FindGameObjectWithTag("2DMotorcycle");
			if (_bike) {
				_bike.SendMessage("YesRevive");
			} else {
				Debug.Log("没有找到此物体！");
			}//调用2D摩托车脚本中的YesRevive()函数
			break;
		
		case EnumPayInfo.PayType.Five_yuan://低价原地复活
			// A revive purchase grants one coin fewer than a plain purchase: 2 coins plus a
			// revive, against 3.
			if(BuyIentensManager.isReborn==true){
				PlayerPrefs.SetInt("RebornCoin",rebornCoins+2);
				_bike=GameObject.FindGameObjectWithTag("2DMotorcycle");
				if (_bike) {
					_bike.SendMessage("YesRevive");
				} else {
					Debug.Log("没有找到此物体！");
				}
				BuyIentensManager.isReborn=false;
			}else{
				PlayerPrefs.SetInt("RebornCoin",rebornCoins+3);
			}	

			// Static flags that tell other scripts to refresh coin data and display.
			rebornContorl.isUpdateData = true;
			ShowIentens.isCoinShow = true;
			Debug.Log("原地复活！"+PlayerPrefs.GetInt("RebornCoin"));
			break;
		case EnumPayInfo.PayType.Ten_yuan:
			if(BuyIentensManager.isReborn==true){
				// Gives 7 coins plus a revive, against 8 for a plain purchase.
				PlayerPrefs.SetInt("RebornCoin",rebornCoins+7);
				_bike=GameObject.FindGameObjectWithTag("2DMotorcycle");
				if (_bike) {
					_bike.SendMessage("YesRevive");
				} else {
					Debug.Log("没有找到此物体！");
				}
				BuyIentensManager.isReborn=false;
			}else{
				PlayerPrefs.SetInt("RebornCoin",rebornCoins+8);
			}	
			rebornContorl.isUpdateData = true;
			ShowIentens.isCoinShow = true;
			Debug.Log("原地复活！"+PlayerPrefs.GetInt("RebornCoin"));
			break;
		case EnumPayInfo.PayType.Twenty_yuan:
			if(BuyIentensManager.isReborn==true){
				// Gives 19 coins plus a revive, against 20 for a plain purchase.
				PlayerPrefs.SetInt("RebornCoin",rebornCoins+19);
				_bike=GameObject.FindGameObjectWithTag("2DMotorcycle");
				if (_bike) {
					_bike.SendMessage("YesRevive");
				} else {
					Debug.Log("没有找到此物体！");
				}
				BuyIentensManager.isReborn = false;
			}else{
				PlayerPrefs.SetInt("RebornCoin",rebornCoins+20);
			}	
			rebornContorl.isUpdateData = true;
			ShowIentens.isCoinShow = true;
			Debug.Log("原地复活！"+PlayerPrefs.GetInt("RebornCoin"));
			break;
        default:
            break;
        }
    }
}
