// Stand-in for the 2D motorcycle's bike script (on the object tagged "2DMotorcycle"): only the two
// messages that the game sends it. The ride itself (physics, crash, pause) is not rebuilt.
using UnityEngine;

public class Motorcycle2D : MonoBehaviour
{
	public bool crashed;
	public bool paused;

	// 摔倒的车手从倒下的地方继续骑
	void YesRevive ()
	{
		crashed = false;
		Debug.Log ("Bike: revived where it fell");
	}

	// 暂停的骑行继续
	void clickResume ()
	{
		paused = false;
		Debug.Log ("Bike: ride resumed");
	}
}
