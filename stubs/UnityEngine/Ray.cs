// Stand-in for UnityEngine's Ray (Unity is not available here): src/ only hands one from the camera to a
// collider's Raycast, which hits nothing here.
namespace UnityEngine
{
    public struct Ray
    {
    }
}
