// Stand-in for small UnityEngine enums (Unity is not available here): only the members src/ uses,
// with Unity's numbers.
using System;

namespace UnityEngine
{
    public enum WrapMode
    {
        Once = 1,
    }

    [Flags]
    public enum CollisionFlags
    {
        None = 0,
        CollidedBelow = 4,
    }

    public enum RigidbodyConstraints
    {
        None = 0,
        FreezeRotation = 112,
    }

    public enum KeyCode
    {
        Escape = 27,
    }
}
