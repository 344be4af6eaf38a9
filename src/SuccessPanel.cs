/*
 * Awake records the latest instance for GetInstance, and ShowPanel activates the assigned success
 * panel.
 */
using UnityEngine;

/// <summary>
/// 购买成功面板
/// </summary>
public class SuccessPanel : MonoBehaviour {

	private static SuccessPanel _instance = null;
	public GameObject panel;

	void Awake () {
		_instance = this;
	}

	public static SuccessPanel GetInstance () {
		return _instance;
	}

	public void ShowPanel () {
		panel.SetActive (true);
	}
}
