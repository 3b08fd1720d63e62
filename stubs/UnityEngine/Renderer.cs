// Stand-in for UnityEngine's Renderer (Unity is not available here): only what src/ uses.
// Nothing is drawn; it keeps whether it is on and its material (made on first use, as Unity
// gives each renderer its own).
namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material ownMaterial;

        public bool enabled { get; set; } = true;

        public Material material
        {
            get
            {
                if (ownMaterial == null)
                {
                    ownMaterial = new Material();
                }
                return ownMaterial;
            }
        }
    }
}
