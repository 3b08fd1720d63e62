/*
 * Sets the inherited url field to a fixed Weibo page address in Awake.
 */
using UnityEngine;

public class GotoSinaURL : GotoURLButton 
{
    private void Awake()
    {
        url = "http://weibo.com/u/0000000000";
    }
}
