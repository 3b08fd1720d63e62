// Stand-in for UnityEngine's Application (Unity is not available here): only what src/ uses.
// Settings come from environment variables: UNITY_PERSISTENT_DATA_PATH (default: "unity-player" in the local
// application data folder; made if missing), UNITY_PLATFORM (a RuntimePlatform name; default LinuxPlayer,
// neither iPhone nor Android) and UNITY_INTERNET_REACHABILITY (a NetworkReachability name; default
// ReachableViaLocalAreaNetwork). LoadLevel takes effect at the end of the frame (see Engine).
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-player");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static RuntimePlatform platform
        {
            get { return Setting("UNITY_PLATFORM", RuntimePlatform.LinuxPlayer); }
        }

        public static NetworkReachability internetReachability
        {
            get { return Setting("UNITY_INTERNET_REACHABILITY", NetworkReachability.ReachableViaLocalAreaNetwork); }
        }

        public static bool isEditor
        {
            get { return false; }
        }

        public static int targetFrameRate { get; set; } = -1;

        public static string loadedLevelName { get; internal set; } = "";

        /// <summary>At the end of the frame: destroys every root object not kept by DontDestroyOnLoad, sets
        /// loadedLevelName and raises Engine.sceneLoaded.</summary>
        public static void LoadLevel(string name)
        {
            Engine.RequestLevel(name, null);
        }

        /// <summary>As LoadLevel; the operation is done once the level has been loaded.</summary>
        public static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation operation = new AsyncOperation();
            Engine.RequestLevel(name, operation);
            return operation;
        }

        /// <summary>Sets Engine.quitRequested; the host then sends OnApplicationQuit and exits.</summary>
        public static void Quit()
        {
            Engine.quitRequested = true;
        }

        private static T Setting<T>(string variable, T fallback) where T : struct
        {
            string value = Environment.GetEnvironmentVariable(variable);
            return string.IsNullOrEmpty(value) ? fallback : (T)Enum.Parse(typeof(T), value);
        }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        IPhonePlayer,
        Android,
        WP8Player,
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaLocalAreaNetwork = 2,
    }
}
