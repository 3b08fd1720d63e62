// Stand-in for UnityEngine's Transform (Unity is not available here): only what src/ and the host use.
// It keeps the local position, rotation and scale and the parent/children links; world values come from
// the parent chain (position = parent.rotation * (parent scale * local position) + parent.position).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; } = Vector3.zero;

        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 localScale { get; set; } = Vector3.one;

        /// <summary>Setting it keeps the world position, rotation and scale, as Unity 4 does.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (value == null)
                {
                    value = null; // a destroyed transform (equal to null) counts as no parent
                }
                if (ReferenceEquals(value, parentTransform))
                {
                    return;
                }
                // The hierarchy stays a tree: a parent that is this transform or one of its descendants is refused.
                for (Transform above = value; above != null; above = above.parentTransform)
                {
                    if (ReferenceEquals(above, this))
                    {
                        Debug.LogError("Cannot make " + name + " a child of itself or of one of its children.");
                        return;
                    }
                }
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                Vector3 worldScale = lossyScale;
                SetParent(value);
                position = worldPosition;
                rotation = worldRotation;
                localScale = value == null ? worldScale : Divide(worldScale, value.lossyScale);
                Engine.RefreshTree(owner);
            }
        }

        // Moves this transform between child lists; nothing else.
        internal void SetParent(Transform newParent)
        {
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set
            {
                localPosition = parentTransform == null
                    ? value
                    : Divide(Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position), parentTransform.lossyScale);
            }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        /// <summary>The scales along the parent chain multiplied axis by axis (rotations ignored).</summary>
        public Vector3 lossyScale
        {
            get { return parentTransform == null ? localScale : Multiply(parentTransform.lossyScale, localScale); }
        }

        /// <summary>Setting it turns the transform to look along the value, up staying up.</summary>
        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
            set { rotation = Quaternion.LookRotation(value, Vector3.up); }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>A child by name, or a descendant by path "a/b"; inactive ones too.</summary>
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                Transform found = null;
                foreach (Transform child in t.children)
                {
                    if (child.name == part)
                    {
                        found = child;
                        break;
                    }
                }
                if (found == null)
                {
                    return null;
                }
                t = found;
            }
            return t;
        }

        public Transform FindChild(string name)
        {
            return Find(name);
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            return rotation * Multiply(lossyScale, point) + position;
        }

        /// <summary>Turns by the Euler angles in local space.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        /// <summary>The children at the time of the call.</summary>
        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }

        private static Vector3 Multiply(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        }

        // Axis by axis; a zero scale gives zero rather than infinity.
        private static Vector3 Divide(Vector3 a, Vector3 b)
        {
            return new Vector3(b.x == 0f ? 0f : a.x / b.x, b.y == 0f ? 0f : a.y / b.y, b.z == 0f ? 0f : a.z / b.z);
        }
    }
}
