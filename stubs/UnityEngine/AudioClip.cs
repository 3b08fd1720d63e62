// Stand-in for UnityEngine's AudioClip (Unity is not available here): an asset that src/ only hands on.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
