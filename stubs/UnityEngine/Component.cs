// Stand-in for UnityEngine's Component (Unity is not available here): only what src/ uses.
// A component belongs to one GameObject; its lookups, messages and the Unity 4 shortcut properties go
// through that object.

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        /// <summary>
        /// Read-only in this stub, unlike Unity, where a component's tag can also be set and the
        /// value goes to its GameObject's tag.
        /// </summary>
        public string tag
        {
            get { return owner.tag; }
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return owner.GetComponents<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return owner.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return owner.GetComponentsInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return owner.GetComponentsInChildren<T>(includeInactive);
        }

        public void SendMessage(string methodName)
        {
            owner.SendMessage(methodName);
        }

        public void SendMessage(string methodName, object value)
        {
            owner.SendMessage(methodName, value);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            owner.SendMessage(methodName, options);
        }

        public Animation animation
        {
            get { return owner.GetComponent<Animation>(); }
        }

        public AudioSource audio
        {
            get { return owner.GetComponent<AudioSource>(); }
        }

        public Camera camera
        {
            get { return owner.GetComponent<Camera>(); }
        }

        public Collider collider
        {
            get { return owner.GetComponent<Collider>(); }
        }

        public Rigidbody rigidbody
        {
            get { return owner.GetComponent<Rigidbody>(); }
        }

        public ParticleSystem particleSystem
        {
            get { return owner.GetComponent<ParticleSystem>(); }
        }
    }
}
