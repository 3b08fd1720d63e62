/*
 * MenuBase subclass that defines only an empty OnEnable.
 */
using UnityEngine;

public class MelvadexMenu : MenuBase 
{
    private void OnEnable()
    {
    }
}
