// Stand-in for DOTween (Demigiant) : the plugin option structs that name TweenerCore's third type argument
// (DOTween.To(float) gives TweenerCore<float,float,FloatOptions>, DOTween.To(Vector3) gives
// TweenerCore<Vector3,Vector3,VectorOptions>). They carry no settings here: nothing in the game sets options.
namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions
    {
    }

    public struct VectorOptions
    {
    }
}
