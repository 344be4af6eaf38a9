/*
 * Makes the attached UI graphic count as not hit at any point, so pointer events pass to whatever
 * lies behind it. Each check is logged.
 */
using UnityEngine;
using UnityEngine.UI;

public class IgnoreRaycast : MonoBehaviour,ICanvasRaycastFilter{
    //当物体接受到射线检测时调用该方法，如果返回true表示本次射线检测不被UI阻挡。如果返回false则反之
    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        Debug.Log("11111111");
        return false;
    }
}
