// Stand-in for NGUI 2.x's UIAnchor (NGUI is not available here): only what src/ uses.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
    public Vector2 relativeOffset = Vector2.zero;
}
