// Stand-in for DOTween (Demigiant) : DOGetter/DOSetter, the getter and setter delegates DOTween.To takes.
namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);
}
