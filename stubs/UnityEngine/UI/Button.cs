// Stand-in for UnityEngine.UI.Button (with the Selectable members the game uses): onClick (the prefab's
// persistent calls, then listeners added in code), interactable and spriteState. Press is what a tap does: it
// invokes onClick only if the button is active and enabled, and interactable along with every CanvasGroup above.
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

        public bool interactable = true;
        public SpriteState spriteState;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        bool IsInteractable()
        {
            if (!interactable) return false;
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
