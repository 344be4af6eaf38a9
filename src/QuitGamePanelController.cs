/*
 * Quit dialog buttons: OK quits the application; Cancel only hides the dialog.
 */
using UnityEngine;

public class QuitGamePanelController : MonoBehaviour {


    public void QuitGame_OK()
    {
     	Application.Quit();
    }
    
    public void QuitGame_Cancel()
    {
        this.gameObject.SetActive(false);

    }
}
