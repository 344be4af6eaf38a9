using UnityEngine;

public class CameraFollow2D : MonoBehaviour {
	// Objects to track
	public Transform target;

	Transform cam;

	// Use this for initialization
	void Start () {
		cam = transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Only x and y follow the target. The camera keeps its own z so its depth is not
		// overwritten.
		cam.position = new Vector3 (target.position.x, target.position.y, cam.position.z);
	}
}
