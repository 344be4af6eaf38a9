/*
 * Handles the main menu buttons: starting a game, quitting, the about panel, the music toggle, and
 * calls into AndroidManager for other pages. Game scenes read the static isMusic flag to pause
 * audio. While the about panel is open, isAbout blocks the play, quit and music buttons. Start
 * also initialises Umeng analytics.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Umeng;

public class MainMenuController : MonoBehaviour
{
    public GameObject aboutPanel;
    public List<Sprite> spriteList;
    public Image musicImg;
    public GameObject quitGamePanel;
    /// <summary>
    /// Static so it survives scene loads; Update redraws the music icon from it every frame.
    /// </summary>
    public static bool isMusic = true;
    private bool isAbout = false;
    public GameObject jgBtn;

    /// <summary>
    /// 游戏关卡变量名修改
    /// </summary>
    public string levelToLoad = "LevelName";


    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
		// jgBtn is shown only when AndroidManager.isJg is true.
		if (AndroidManager.isJg)
        {
            jgBtn.SetActive(true);
        }
        else
        {
            jgBtn.SetActive(false);
        }
		Debug.Log ("初始化Umeng");
		Umeng.Analytics.StartWithAppKeyAndChannelId ("YOUR_UMENG_APP_KEY","sty");
    }

    // Update is called once per frame
    void Update()
    {      
		if (MainMenuController.isMusic == true) {
			// spriteList needs at least two entries: index 1 is used when music is on, index 0
			// when it is off.
			musicImg.overrideSprite = spriteList [1];
		} else {
			musicImg.overrideSprite = spriteList [0];
		}
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Exit();
        }
    }

    public void PlayGame()
    {
        if (isAbout)
        {
            return;
        }

        string _levelName = "snow";
        // Resets the keys "snow1" through "snow19" to 0 before starting; i stops at 19.
        for (int i = 1; i < 20; i++)
        {
            PlayerPrefs.SetInt(_levelName + i.ToString(), 0);
        }
        Application.LoadLevel("LoadingSceneToMap");
        MadLevelManager.MadLevel.LoadLevelByName(levelToLoad);

    }


    public void Quite()
    {
        if (isAbout)
        {
            return;
        }
        Exit();
    }


    private void Exit()
    {
        // Saves preferences before AndroidManager handles the exit.
        PlayerPrefs.Save();
        AndroidManager.GetInstance().ExitGame();

    }


    public void About()
    {
        isAbout = true;
        aboutPanel.SetActive(true);
    }
    public void QuitAboutPanel()
    {
        isAbout = false;
        aboutPanel.SetActive(false );

    }

    /// <summary>
    /// 更多游戏
    /// </summary>
    public void MoreGame() 
    {
        AndroidManager.GetInstance().MoreGames();
    }
    
    /// <summary>
    /// 精改
    /// </summary>
    public void JG()
    {
        AndroidManager.GetInstance().JGByGava();
    }
    //音乐
    public void IsMusic()
    {
        if (isAbout)
        {
            return;
        }
        isMusic = !isMusic;

    }


    /**
     * 资产按钮
     */
    public void ZCPanel()
    {
        AndroidManager.GetInstance().ZC();
    }
    /**
     * 协议按钮
     */
    public void XYPanel()
    {
        AndroidManager.GetInstance().XY();
    }
}
