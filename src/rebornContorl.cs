/*
 * Tracks a revive-coin count stored in PlayerPrefs under "RebornCoin", which defaults to 3 when
 * unset. While coins remain, the reborn button shows with the count; otherwise coinContorl shows
 * instead. A click spends one coin, refreshes the UI and sends "YesRevive" to the object tagged
 * "2DMotorcycle".
 */
using UnityEngine;
using UnityEngine.UI;

public class rebornContorl : MonoBehaviour {

  public Text rebornCoinNum;
  public GameObject reborn;
  public GameObject coinContorl;
  GameObject _bike;
  /// <summary>
  /// Public static flag: when it is true, the next Update refreshes the UI and then clears it.
  /// </summary>
  public static bool isUpdateData = false;
  int rebornnum = 3;
  void Start()
  {
    Debug.Log("================start============" + PlayerPrefs.GetInt("RebornCoin"));
    UpdateData();
  }
  public void RebornClick()
  {
    // With no saved key, the default of 3 is read, so the first click stores 2.
    PlayerPrefs.SetInt("RebornCoin", PlayerPrefs.GetInt("RebornCoin", rebornnum) - 1);
    ShowIentens.isCoinShow = true;
    UpdateData();
    Debug.Log("================RebornClick============" + PlayerPrefs.GetInt("RebornCoin"));
    _bike = GameObject.FindGameObjectWithTag("2DMotorcycle");
    if (_bike)
    {
      _bike.SendMessage("YesRevive");
    }
    else
    {
      Debug.Log("没有找到此物体！");
    }
    AndroidManager.GetInstance().CloseBannerAD();
  }
  // Update is called once per frame
  void Update()
  {
    if (isUpdateData)
    {
      UpdateData();
      isUpdateData = false;
    }
  }
  void UpdateData()
  {
    if (PlayerPrefs.GetInt("RebornCoin", rebornnum) > 0)
    {
      reborn.SetActive(true);
      coinContorl.SetActive(false);
      rebornCoinNum.text = PlayerPrefs.GetInt("RebornCoin", rebornnum).ToString();
    }
    else
    {
      coinContorl.SetActive(true);
      reborn.SetActive(false);
    }
    Debug.Log("================UpdateData============" + PlayerPrefs.GetInt("RebornCoin"));
  }
}
