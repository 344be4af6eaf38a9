/*
 * Pauses or resumes all audio when the scene loads, following the main menu's static isMusic
 * toggle.
 */
using UnityEngine;

public class GameCameraAudioListener : MonoBehaviour {

	// Use this for initialization
	void Awake(){
		if (MainMenuController.isMusic == false) {
			AudioListener.pause = true;
		} else {
			AudioListener.pause = false;
		}
	}

	void Start () {
	
	}
}
