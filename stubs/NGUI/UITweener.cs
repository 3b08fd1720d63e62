// Stand-in for NGUI 2.x's UITweener (NGUI is not available here): only what src/ uses.
// Moves a value from `from` to `to` over `duration` seconds of game time (linearly; the curve is
// kept but not evaluated). A Once tween turns itself off at the end and calls onFinished.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Style
    {
        Once,
        Loop,
    }

    public delegate void OnFinished(UITweener tween);

    public Style style = Style.Once;
    public AnimationCurve animationCurve = new AnimationCurve();
    public float duration = 1f;
    public OnFinished onFinished;

    // Progress 0..1 and the direction it moves in (+1 forward, -1 back).
    float factor;
    float direction = 1f;

    // Plays the tween forward (towards `to`) or back (towards `from`); one that already reached
    // that end starts over.
    public void Play(bool forward)
    {
        direction = forward ? 1f : -1f;
        if (forward && factor >= 1f)
        {
            factor = 0f;
        }
        else if (!forward && factor <= 0f)
        {
            factor = 1f;
        }
        enabled = true;
    }

    void Update()
    {
        float step = duration > 0f ? Time.deltaTime / duration : 1f;
        factor += step * direction;

        if (style == Style.Loop)
        {
            factor = factor - (float)System.Math.Floor(factor);
        }

        if (style == Style.Once && (direction > 0f ? factor >= 1f : factor <= 0f))
        {
            factor = Mathf.Clamp(factor, 0f, 1f);
            Sample(factor);
            enabled = false;
            if (onFinished != null)
            {
                onFinished(this);
            }
            return;
        }
        Sample(factor);
    }

    // Puts the tweened value at `f` of the way from `from` to `to`.
    protected abstract void Sample(float f);
}
