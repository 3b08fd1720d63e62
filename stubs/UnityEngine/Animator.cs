// Stand-in for UnityEngine's Animator (Unity is not available here): only what src/ uses.
// It keeps the controller and the bool parameters set on it; there are no states to run.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        // Replaced, never changed in place, so a copy made by Instantiate does not share it.
        private Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public void SetBool(string name, bool value)
        {
            Dictionary<string, bool> changed = new Dictionary<string, bool>(bools);
            changed[name] = value;
            bools = changed;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo();
        }
    }
}
