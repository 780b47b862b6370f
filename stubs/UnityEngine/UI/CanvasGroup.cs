// Stand-in for UnityEngine.CanvasGroup: alpha, interactable and blocksRaycasts for a UI subtree. Selectables
// below a non-interactable group are not interactable, and taps do not reach below a non-blocking one.
namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
        public bool ignoreParentGroups;
    }
}
