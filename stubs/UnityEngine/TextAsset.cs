// Stand-in for UnityEngine's TextAsset (Unity is not available here): only what src/ uses.
// The host makes them from files (the description XMLs), as the build would.
namespace UnityEngine
{
    public class TextAsset : Object
    {
        public TextAsset(string name, string text)
        {
            this.name = name;
            this.text = text;
        }

        public string text { get; private set; }
    }
}
