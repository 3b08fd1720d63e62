// Stand-in for UnityEngine's Object (Unity is not available here): only what src/ uses.
// A destroyed object compares equal to null, as in Unity. Destroy takes effect at the end of the frame,
// DestroyImmediate at once; Instantiate clones a GameObject with its children and components (see Engine).
using System;

namespace UnityEngine
{
    public class Object
    {
        private string objectName = "";

        // Set once the object is destroyed; from then on it compares equal to null.
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public static void Destroy(Object obj)
        {
            Engine.DestroyLater(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            Engine.DestroyNow(obj);
        }

        public static void DestroyObject(Object obj)
        {
            Engine.DestroyLater(obj);
        }

        public static Object Instantiate(Object original)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            return Engine.Clone(original);
        }

        /// <summary>Keeps the object's root GameObject (with all below it) when a level is loaded.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject gameObject = target as GameObject;
            if (target is Component)
            {
                gameObject = ((Component)target).gameObject;
            }
            if (gameObject != null)
            {
                gameObject.dontDestroyOnLoad = true;
            }
        }

        /// <summary>The first component of type T on an active scene object, or null.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject gameObject in Engine.SceneObjects())
            {
                if (!gameObject.activeInHierarchy)
                {
                    continue;
                }
                T found = gameObject.GetComponent(typeof(T)) as T;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a);
            bool bNull = IsNull(b);
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object obj)
        {
            return !IsNull(obj);
        }

        public override bool Equals(object other)
        {
            Object otherObject = other as Object;
            if (other != null && otherObject == null)
            {
                return false;
            }
            return this == otherObject;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        private static bool IsNull(Object obj)
        {
            return ReferenceEquals(obj, null) || obj.destroyed;
        }
    }
}
