// Stand-in for UnityEngine's ParticleSystem (Unity is not available here): only what src/ uses.
// Nothing is drawn, so playing it has no effect.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public void Play()
        {
        }
    }
}
