// Stand-in for iTween (global namespace; the library is not available here): only what src/ uses.
// ScaleTo adds an iTween component to the target that scales it to the given scale over the given time in the
// frame loop (game time, or real time with "ignoretimescale"), then removes itself; Stop ends the target's tweens.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeOutElastic
    }

    private Vector3 startScale;
    private Vector3 endScale;
    private float duration;
    private bool ignoreTimeScale;
    private float elapsed;
    private float lastRealtime;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.startScale = target.transform.localScale;
        tween.endScale = (Vector3)args["scale"];
        tween.duration = (float)args["time"];
        tween.ignoreTimeScale = args.ContainsKey("ignoretimescale") && (bool)args["ignoretimescale"];
        tween.lastRealtime = Time.realtimeSinceStartup;
    }

    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>())
        {
            tween.enabled = false;
            Destroy(tween);
        }
    }

    private void Update()
    {
        float now = Time.realtimeSinceStartup;
        elapsed += ignoreTimeScale ? now - lastRealtime : Time.deltaTime;
        lastRealtime = now;
        if (elapsed >= duration)
        {
            transform.localScale = endScale;
            enabled = false;
            Destroy(this);
            return;
        }
        transform.localScale = startScale + (endScale - startScale) * EaseOutElastic(elapsed / duration);
    }

    // easeOutElastic: overshoots the end value and settles on it with a decaying wobble.
    private static float EaseOutElastic(float t)
    {
        const float period = 0.3f;
        return (float)(Math.Pow(2.0, -10.0 * t) * Math.Sin((t - period / 4f) * (2.0 * Math.PI) / period)) + 1f;
    }
}
