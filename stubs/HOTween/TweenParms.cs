// Stand-in for HOTween's TweenParms (Holoville.HOTween; the library is not available here): only what src/ uses.
// It holds the property to tween with its end value; the one ease src/ names (EaseOutQuint) is the only one.
namespace Holoville.HOTween
{
    public class TweenParms
    {
        internal string propertyName;
        internal object endValue;

        public TweenParms Prop(string propertyName, object endValue)
        {
            this.propertyName = propertyName;
            this.endValue = endValue;
            return this;
        }

        public TweenParms Ease(EaseType easeType)
        {
            return this;
        }
    }
}
