// Stand-in for DOTween (Demigiant) : TweenerCore<T1,T2,TPlugOptions>, the typed tweener DOTween.To returns
// (T1 the animated type, T2 the end value type, TPlugOptions the plugin's option struct).
namespace DG.Tweening.Core
{
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        internal TweenerCore(TweenPlugin plugin, float duration, object target) : base(plugin, duration, target)
        {
        }
    }
}
