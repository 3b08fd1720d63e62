/*
 * Starts the native login when its object is clicked.
 */
using UnityEngine;

public class weibologin : MonoBehaviour 
{
    void OnClick()
    {
        AlvaraHelper.U3dLogin();
    }

   
}
