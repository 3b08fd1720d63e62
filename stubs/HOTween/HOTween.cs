// Stand-in for HOTween's static HOTween class (Holoville.HOTween; the library is not available here): only what
// src/ uses. A tween moves the named public property or field (a Vector3, as src/ uses it) of its target to the
// end value over the given game time; a runner object made on first use steps the tweens each frame.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
    public static class HOTween
    {
        private class Tween
        {
            public object target;
            public PropertyInfo property;
            public FieldInfo field;
            public Vector3 start;
            public Vector3 end;
            public float duration;
            public float elapsed;
        }

        private static readonly List<Tween> tweens = new List<Tween>();
        private static bool overwriteManagerEnabled;
        private static GameObject runner;

        public static void Init(bool permanentInstance, bool renameInstanceToCountTweens, bool allowOverwriteManager)
        {
            overwriteManagerEnabled = allowOverwriteManager;
        }

        public static void EnableOverwriteManager(bool enable)
        {
            overwriteManagerEnabled = enable;
        }

        public static void To(object target, float duration, TweenParms parms)
        {
            if (runner == null)
            {
                // First use, or the engine was torn down with the old runner: its tweens are dropped.
                tweens.Clear();
                runner = new GameObject("HOTween");
                runner.AddComponent<HOTweenRunner>();
                Object.DontDestroyOnLoad(runner);
            }

            Tween tween = new Tween();
            tween.target = target;
            tween.property = target.GetType().GetProperty(parms.propertyName);
            if (tween.property == null)
            {
                tween.field = target.GetType().GetField(parms.propertyName);
            }
            tween.start = (Vector3)GetValue(tween);
            tween.end = (Vector3)parms.endValue;
            tween.duration = duration;

            if (overwriteManagerEnabled)
            {
                tweens.RemoveAll(t => t.target == target && t.property == tween.property && t.field == tween.field);
            }
            tweens.Add(tween);
        }

        public static void Kill(object target)
        {
            tweens.RemoveAll(t => t.target == target);
        }

        internal static void Step(float deltaTime)
        {
            foreach (Tween tween in tweens.ToArray())
            {
                // A target that Unity has destroyed compares equal to null: its tweens end with it.
                if (tween.target is Object unityObject && unityObject == null)
                {
                    tweens.Remove(tween);
                    continue;
                }
                tween.elapsed += deltaTime;
                if (tween.elapsed >= tween.duration)
                {
                    SetValue(tween, tween.end);
                    tweens.Remove(tween);
                    continue;
                }
                float eased = Ease(tween.elapsed / tween.duration);
                SetValue(tween, tween.start + (tween.end - tween.start) * eased);
            }
        }

        private static float Ease(float t)
        {
            // EaseOutQuint: fast start, slowing to the end value (1 - (1 - t)^5).
            float u = 1f - t;
            return 1f - u * u * u * u * u;
        }

        private static object GetValue(Tween tween)
        {
            return tween.property != null ? tween.property.GetValue(tween.target) : tween.field.GetValue(tween.target);
        }

        private static void SetValue(Tween tween, Vector3 value)
        {
            if (tween.property != null)
            {
                tween.property.SetValue(tween.target, value);
            }
            else
            {
                tween.field.SetValue(tween.target, value);
            }
        }
    }
}
