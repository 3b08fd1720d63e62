// Stand-in for UnityEngine's AndroidJavaClass (Unity and Android are not available here): only what src/ uses.
// The one Java class src/ names, com.alvara.U3dhelper.U3dPlugin, is answered by the stand-in NativeSdk.U3dPlugin.
using NativeSdk;

namespace UnityEngine
{
    public class AndroidJavaClass
    {
        public AndroidJavaClass(string className)
        {
            if (className != U3dPlugin.ClassName)
            {
                throw new System.Exception("java.lang.ClassNotFoundException: " + className);
            }
        }

        public void CallStatic(string methodName, params object[] args)
        {
            U3dPlugin.CallStatic(methodName, args);
        }
    }
}
