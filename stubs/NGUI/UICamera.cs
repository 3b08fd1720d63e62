// Stand-in for NGUI 2.x's UICamera (NGUI is not available here): only what src/ uses.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    // The object that gets the touch events no widget takes.
    public static GameObject fallThrough;
}
