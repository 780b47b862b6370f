// Stand-in for UnityEngine.CanvasGroup: alpha and interactable for a UI subtree. Buttons below a
// non-interactable group can't be pressed.
namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
    }
}
