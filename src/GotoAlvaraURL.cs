/*
 * Sets the inherited url field to a fixed web address in Awake.
 */
using UnityEngine;

public class GotoAlvaraURL : GotoURLButton 
{
    private void Awake()
    {
        url = "http://bradevio.studio.example";
    }
}
