/*
 * Sets the inherited url field to a fixed Facebook page address in Awake.
 */
using UnityEngine;

public class GotoMelvadexFacebookURL : GotoURLButton 
{
    private void Awake()
    {
        url = "http://www.facebook.com/000000000000000";
    }
}
