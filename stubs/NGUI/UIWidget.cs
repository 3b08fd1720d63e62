// Stand-in for NGUI 2.x's UIWidget (NGUI is not available here): only what src/ uses.
// A widget keeps the state the game sets and reads; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight,
    }

    public Color color = Color.white;
    public int depth;
    public Pivot pivot = Pivot.Center;
    public Vector2 relativeSize = Vector2.one;

    public Transform cachedTransform
    {
        get { return transform; }
    }

    // Offset of the widget's geometry from its transform, in units of relativeSize:
    // x is 0 / -0.5 / -1 for a left / centred / right pivot, y is 0 / 0.5 / 1 for top / centre / bottom.
    public Vector2 pivotOffset
    {
        get
        {
            int column = (int)pivot % 3;
            int row = (int)pivot / 3;
            return new Vector2(-0.5f * column, 0.5f * row);
        }
    }

    // Sizes come from art that is not here, so there is nothing to fit.
    public virtual void MakePixelPerfect()
    {
    }
}
