/*
 * While this popup is enabled, darkens the shared background fade to alpha 200; on disable it sets
 * the alpha to 30.
 */
using UnityEngine;

public class DaLunPanPopup : MenuElement
{
    public AudioClip lunpanRun;
    public AudioClip superlunpanSound;
    public TweenRotation loopRotation;
    public GameObject CancelBtn;
    void OnEnable()
    {
        Menus.instance.bgfade.color = new Color32(0, 0, 0, 200);
    }
    void OnDisable()
    {

        // Sets a fixed alpha of 30 rather than restoring the value seen on enable.
        Menus.instance.bgfade.color = new Color32(0, 0, 0, 30);

    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape) && gameObject.activeSelf)
        {
          
             return ;
           
        }
    }
}
