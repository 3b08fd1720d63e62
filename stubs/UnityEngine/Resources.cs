// Stand-in for UnityEngine's Resources (Unity is not available here): only what src/ uses.
// Load returns the prefab the host registered under that name (Engine.CreatePrefab),
// else a blank placeholder prefab named after it: the art is not here.
namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path)
        {
            return Engine.LoadResource(path);
        }

        public static void UnloadUnusedAssets()
        {
        }
    }
}
