using UnityEngine;

/// <summary>
/// Star pickup whose trigger and completion handlers do nothing yet.
/// </summary>
public class starscript3 : MonoBehaviour {

  // Use this for initialization
  void Start () {

  }

  // Update is called once per frame
  void Update () {

  }

  void OnTriggerEnter(){

  }

  void Complete()
  {

  }
}
