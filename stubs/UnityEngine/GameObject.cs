// Stand-in for UnityEngine's GameObject (Unity is not available here): only what src/ uses.
// It keeps its name, tag, layer, active state and components; the Transform is added with it. A GameObject
// made with `new` is in the scene; prefab assets (Engine.CreatePrefab, Resources.Load) get no messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Registers itself in Engine's scene list unless made as an asset; SetActive and AddComponent
    /// hand off to Engine so that Awake, OnEnable and OnDisable follow the object's state, while
    /// lookups walk the component list and the Transform children depth first.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isAsset;
        internal bool dontDestroyOnLoad;
        internal bool destroying;
        internal bool activeSelfValue = true;
        private readonly Transform ownTransform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
        }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            ownTransform = new Transform();
            ownTransform.owner = this;
            components.Add(ownTransform);
            if (!asset)
            {
                Engine.AddSceneObject(this);
            }
        }

        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, which throws for a tag not defined
        /// in the project's tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public int layer { get; set; }

        public Transform transform
        {
            get { return ownTransform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return activeSelfValue; }
        }

        /// <summary>Active itself and all its parents, and in the scene (not a prefab asset).</summary>
        public bool activeInHierarchy
        {
            get { return !isAsset && !destroyed && activeInTree; }
        }

        // Active itself and all its parents, whether in the scene or not.
        internal bool activeInTree
        {
            get
            {
                for (Transform t = ownTransform; t != null; t = t.parentTransform)
                {
                    if (!t.owner.activeSelfValue)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value)
            {
                return;
            }
            activeSelfValue = value;
            Engine.RefreshTree(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            Component component = (Component)Activator.CreateInstance(componentType, true);
            component.owner = this;
            components.Add(component);
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null && !isAsset)
            {
                Engine.AddBehaviour(behaviour);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component component in components)
            {
                if (type.IsInstanceOfType(component))
                {
                    return component;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component component in components)
            {
                if (component is T)
                {
                    found.Add((T)(object)component);
                }
            }
            return found.ToArray();
        }

        /// <summary>The first T on this object or below it, depth first, on active objects only.</summary>
        public T GetComponentInChildren<T>()
        {
            T[] found = GetComponentsInChildren<T>(false);
            return found.Length > 0 ? found[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            CollectInChildren(this, includeInactive, found);
            return found.ToArray();
        }

        private static void CollectInChildren<T>(GameObject gameObject, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !gameObject.activeInTree)
            {
                return;
            }
            found.AddRange(gameObject.GetComponents<T>());
            foreach (Transform child in gameObject.ownTransform.children)
            {
                CollectInChildren(child.owner, includeInactive, found);
            }
        }

        public void SendMessage(string methodName)
        {
            Engine.SendMessage(this, methodName, false, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value)
        {
            Engine.SendMessage(this, methodName, true, value, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            Engine.SendMessage(this, methodName, false, null, options);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            Engine.SendMessage(this, methodName, true, value, options);
        }

        /// <summary>An active scene object by name, or by path "a/b" ("/a/b": a is a root).</summary>
        public static GameObject Find(string name)
        {
            string[] names = name.Split('/');
            foreach (GameObject gameObject in Engine.SceneObjects())
            {
                if (gameObject.activeInHierarchy && MatchesPath(gameObject.ownTransform, names))
                {
                    return gameObject;
                }
            }
            return null;
        }

        private static bool MatchesPath(Transform transform, string[] names)
        {
            Transform t = transform;
            for (int i = names.Length - 1; i >= 0; i--)
            {
                if (i == 0 && names[0].Length == 0)
                {
                    return t == null;
                }
                if (t == null || t.owner.name != names[i])
                {
                    return false;
                }
                t = t.parentTransform;
            }
            return true;
        }

        public Animation animation
        {
            get { return GetComponent<Animation>(); }
        }

        public Collider collider
        {
            get { return GetComponent<Collider>(); }
        }

        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }
    }
}
