// Stand-in for NGUI 2.x's UIInput (NGUI is not available here): only what src/ uses.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public string text = "";
    public string defaultText = "";
}
