// Stand-in for UnityEngine's Behaviour (Unity is not available here): a component that can be switched
// on and off. For a MonoBehaviour the switch sends OnEnable/OnDisable as its object's state allows.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool enabledValue = true;

        public bool enabled
        {
            get { return enabledValue; }
            set
            {
                if (enabledValue == value)
                {
                    return;
                }
                enabledValue = value;
                MonoBehaviour behaviour = this as MonoBehaviour;
                if (behaviour != null)
                {
                    Engine.Refresh(behaviour);
                }
            }
        }
    }
}
