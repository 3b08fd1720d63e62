// Stand-in for NGUI 2.x's TweenPosition (NGUI is not available here): only what src/ uses.
// Moves transform.localPosition from `from` to `to`.
using UnityEngine;

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Sample(float f)
    {
        transform.localPosition = Vector3.Lerp(from, to, f);
    }
}
