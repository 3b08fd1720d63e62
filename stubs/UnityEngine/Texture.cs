// Stand-in for UnityEngine's Texture (Unity is not available here): only what src/ uses.
namespace UnityEngine
{
    public abstract class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }
}
