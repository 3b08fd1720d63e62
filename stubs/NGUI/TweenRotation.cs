// Stand-in for NGUI 2.x's TweenRotation (NGUI is not available here): only what src/ uses.
// Turns transform.localRotation through the Euler angles from `from` to `to` (so 0 to 720 is two turns).
using UnityEngine;

public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Sample(float f)
    {
        Vector3 angles = Vector3.Lerp(from, to, f);
        transform.localRotation = Quaternion.Euler(angles.x, angles.y, angles.z);
    }
}
