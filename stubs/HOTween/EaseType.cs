// Stand-in for HOTween's EaseType (Holoville.HOTween; the library is not available here): only the member src/ uses.
namespace Holoville.HOTween
{
    public enum EaseType
    {
        EaseOutQuint
    }
}
