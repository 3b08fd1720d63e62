// Stand-in for NGUI 2.x's UIWidget (NGUI is not available here): only what src/ uses.
// A widget keeps the state the game sets and reads; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int depth;
    public Vector2 relativeSize = Vector2.one;

    public Transform cachedTransform
    {
        get { return transform; }
    }

    // Offset of the widget's geometry from its transform, in units of relativeSize: a centred pivot.
    public Vector2 pivotOffset
    {
        get { return new Vector2(-0.5f, 0.5f); }
    }

    // Sizes come from art that is not here, so there is nothing to fit.
    public virtual void MakePixelPerfect()
    {
    }
}
