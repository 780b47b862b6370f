// Stand-in for UnityEngine.UI.Selectable: the base of clickable UI. IsInteractable is its own flag and every
// CanvasGroup above (up to one that ignores parent groups); CanReceiveTap adds that the object is active and
// enabled and that no CanvasGroup above blocks raycasts off.
namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
        public Graphic targetGraphic;
        public SpriteState spriteState;

        public Image image
        {
            get { return targetGraphic as Image; }
            set { targetGraphic = value; }
        }

        public virtual bool IsInteractable()
        {
            if (!interactable) return false;
            for (Transform t = transform; t != null; t = t.parent)
            {
                foreach (CanvasGroup g in t.GetComponents<CanvasGroup>())
                {
                    if (!g.enabled) continue;
                    if (!g.interactable) return false;
                    if (g.ignoreParentGroups) return true;
                }
            }
            return true;
        }

        /// <summary>Active in the hierarchy and enabled.</summary>
        public bool IsActive()
        {
            return isActiveAndEnabled;
        }

        /// <summary>Whether a tap on this object would reach it: active, enabled, and no CanvasGroup above turns raycasts off.</summary>
        public bool CanReceiveTap()
        {
            if (!IsActive()) return false;
            for (Transform t = transform; t != null; t = t.parent)
            {
                foreach (CanvasGroup g in t.GetComponents<CanvasGroup>())
                {
                    if (!g.enabled) continue;
                    if (!g.blocksRaycasts) return false;
                    if (g.ignoreParentGroups) return true;
                }
            }
            return true;
        }
    }
}
