// Stand-in for UnityEngine.UI.Button (with the Selectable member the game uses, spriteState): onClick (the
// prefab's persistent calls, then listeners added in code). Press is what a tap does: it invokes onClick only if
// the button is active and enabled and no CanvasGroup above is non-interactable.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public SpriteState spriteState;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        bool IsInteractable()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                foreach (CanvasGroup g in t.GetComponents<CanvasGroup>())
                {
                    if (g.enabled && !g.interactable) return false;
                }
            }
            return true;
        }

        /// <summary>A tap on the button (the host's "click NAME"). Returns whether onClick ran.</summary>
        public bool Press()
        {
            if (!isActiveAndEnabled || !IsInteractable()) return false;
            onClick.Invoke();
            return true;
        }
    }
}
