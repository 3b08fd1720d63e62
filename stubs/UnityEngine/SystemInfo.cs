// Stand-in for UnityEngine's SystemInfo (Unity is not available here): only what src/ uses.
// The values describe this machine.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public static class SystemInfo
    {
        /// <summary>The machine's product name where the system tells it, else its name.</summary>
        public static string deviceModel
        {
            get { return ReadFirstLine("/sys/devices/virtual/dmi/id/product_name") ?? Environment.MachineName; }
        }

        /// <summary>The machine's id (/etc/machine-id) where there is one, else its name.</summary>
        public static string deviceUniqueIdentifier
        {
            get { return ReadFirstLine("/etc/machine-id") ?? Environment.MachineName; }
        }

        public static string operatingSystem
        {
            get { return RuntimeInformation.OSDescription; }
        }

        private static string ReadFirstLine(string path)
        {
            try
            {
                string text = File.ReadAllText(path).Trim();
                return text.Length > 0 ? text : null;
            }
            catch (IOException)
            {
                return null;
            }
            catch (UnauthorizedAccessException)
            {
                return null;
            }
        }
    }
}
