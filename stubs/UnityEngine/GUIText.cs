// Stand-in for UnityEngine's GUIText (Unity is not available here): only what src/ uses.
namespace UnityEngine
{
    public class GUIText : Behaviour
    {
        public string text { get; set; }
    }
}
