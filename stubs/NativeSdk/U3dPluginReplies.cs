// Stand-in for the Android side of Unity's UnitySendMessage (the phone is not available here): a hidden runner
// that delivers the replies of the stand-in NativeSdk.U3dPlugin in the frame loop.
using UnityEngine;

namespace NativeSdk
{
    internal class U3dPluginReplies : MonoBehaviour
    {
        private void Update()
        {
            U3dPlugin.Deliver();
        }
    }
}
