// Stand-in for UnityEngine.UI.ContentSizeFitter: how a RectTransform would size itself to its content (fit
// modes kept as values; no layout pass runs).
namespace UnityEngine.UI
{
    public class ContentSizeFitter : MonoBehaviour
    {
        public enum FitMode { Unconstrained = 0, MinSize = 1, PreferredSize = 2 }

        public FitMode horizontalFit = FitMode.Unconstrained;
        public FitMode verticalFit = FitMode.Unconstrained;
    }
}
