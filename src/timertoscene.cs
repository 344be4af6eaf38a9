using UnityEngine;

/// <summary>
/// Component with empty Start and Update; it has no effect yet.
/// </summary>
public class timertoscene : MonoBehaviour {

  // Use this for initialization
  void Start () {

  }

  // Update is called once per frame
  void Update () {

  }
}
