// Stand-in for UnityEngine's coroutine types (Unity is not available here): Coroutine,
// WaitForSeconds, WaitForEndOfFrame and AsyncOperation. They only hold state; Engine.cs runs them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A running StartCoroutine; yielding it waits until it has finished.</summary>
    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal readonly List<Coroutine> waiters = new List<Coroutine>();
        internal bool done;
        // What the routine last yielded, the frame it did so in, and for WaitForSeconds the game time to go on at.
        internal object waitFor;
        internal int yieldFrame;
        internal float resumeTime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame
    {
    }

    /// <summary>Application.LoadLevelAsync's handle: done once the level has been loaded.</summary>
    public class AsyncOperation
    {
        internal bool isDone;
    }
}
