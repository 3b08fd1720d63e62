// Stand-in for the hidden object HOTween makes to drive its tweens (Holoville.HOTween; the library is not
// available here): it steps the tweens in the frame loop by game time.
using UnityEngine;

namespace Holoville.HOTween
{
    internal class HOTweenRunner : MonoBehaviour
    {
        private void Update()
        {
            HOTween.Step(Time.deltaTime);
        }
    }
}
