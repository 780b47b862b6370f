// Stand-in for UnityEngine.UI.Button: onClick (the prefab's persistent calls, then listeners added in code).
// Press is what a tap does: it invokes onClick only if the button is active, enabled, reachable and interactable.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : Selectable
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// <summary>A tap on the button (the host's "click NAME"). Returns whether onClick ran.</summary>
        public bool Press()
        {
            if (!CanReceiveTap() || !IsInteractable()) return false;
            onClick.Invoke();
            return true;
        }
    }
}
