/*
 * Handles the end-screen buttons. It shows a banner ad on start and closes it before resuming the
 * tagged bike, reloading the current level or loading the main menu.
 */
using UnityEngine;

//restart类是负责结束界面的功能的
public class restart : MonoBehaviour {

  void Start () {
    AndroidManager.GetInstance().ShowBannerAD(2);
  }
  public void OnClick_ResumeBtn(){
    AndroidManager.GetInstance().CloseBannerAD();
    GameObject bike = GameObject.FindGameObjectWithTag("2DMotorcycle");
    bike.SendMessage("clickResume");
  }

  public void OnClick_RestartBtn(){
    // Counts restarts per level in PlayerPrefs, keyed by scene name, before the reload.
    PlayerPrefs.SetInt(Application.loadedLevelName, PlayerPrefs.GetInt(Application.loadedLevelName, 0) + 1);
    Application.LoadLevel(Application.loadedLevel);
    AndroidManager.GetInstance().CloseBannerAD();
  }

  //restart函数点击返回主菜单，走过场的功能
  public void OnClick_MainMenuBtn(){
    AndroidManager.GetInstance().CloseBannerAD();
    Application.LoadLevel ("mainmenusnow");
  }
}
