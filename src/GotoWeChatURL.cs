/*
 * Sets the inherited url field to a fixed short link in Awake.
 */
using UnityEngine;

public class GotoWeChatURL : GotoURLButton 
{
    private void Awake()
    {
        url = "http://www.dwz.cn/bradevio";
    }
}
