/*
 * Sets the inherited url field to a fixed web address in Awake.
 */
using UnityEngine;

public class GotoMelvadexURL : GotoURLButton 
{
    private void Awake()
    {
        url = "http://www.studio.example";
    }
}
