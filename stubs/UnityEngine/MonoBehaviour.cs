// Stand-in for UnityEngine's MonoBehaviour (Unity is not available here): only what src/ uses.
// The engine (Engine.cs) sends its messages; coroutines and invokes run in its frame loop and stop when
// the object is deactivated or destroyed.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        // Engine state: Awake sent, OnEnable sent (and no OnDisable since), Start sent.
        internal bool awoken;
        internal bool live;
        internal bool started;

        /// <summary>Runs the routine's first step now, the rest in the frame loop.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }

        public void StopAllCoroutines()
        {
            Engine.StopCoroutines(this);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.AddInvoke(this, methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.AddInvoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke(string methodName)
        {
            Engine.CancelInvokes(this, methodName);
        }
    }
}
