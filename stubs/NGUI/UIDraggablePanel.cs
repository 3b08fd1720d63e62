// Stand-in for NGUI 2.x's UIDraggablePanel (NGUI is not available here): only what src/ uses.
// There is no touch input here, so the panel is never scrolled away from where the scene put it.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
    // Nothing was scrolled, so the panel is already at its start.
    public void ResetPosition()
    {
    }

    // No touch is in progress, so a drag moves nothing.
    public void Drag()
    {
    }
}
