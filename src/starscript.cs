using UnityEngine;
using MadLevelManager;
/// <summary>
/// Records the first star of the current level when the rider touches it.
/// </summary>
public class starscript : MonoBehaviour {

  // Use this for initialization
  void Start () {

  }
  
  // Update is called once per frame
  void Update () {
  
  }

  /// <summary>
  /// Destroying the pickup stops a second trigger from firing.
  /// </summary>
  void OnTriggerEnter(){
    EarnStar("star_1");
    Destroy(this.transform.gameObject);
  }

  void EarnStar(string name)
  {
    MadLevelProfile.SetLevelBoolean(MadLevel.currentLevelName, name, true);
  }
}
