// Stand-in for UnityEngine's Material (Unity is not available here): only what src/ uses.
namespace UnityEngine
{
    public class Material : Object
    {
        public Texture mainTexture { get; set; }
    }
}
