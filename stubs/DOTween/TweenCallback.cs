// Stand-in for DOTween (Demigiant) : the TweenCallback delegate that OnStart/OnUpdate/OnComplete/OnKill and
// Sequence.AppendCallback take.
namespace DG.Tweening
{
    public delegate void TweenCallback();
}
