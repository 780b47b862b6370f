// Stand-in for UnityEngine.UI.Toggle: isOn, whose change fires onValueChanged(bool) (persistent calls, then
// listeners). Press (a tap) flips it when the toggle is active, reachable and interactable.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Toggle : Selectable
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        [SerializeField] bool m_IsOn;

        public ToggleEvent onValueChanged = new ToggleEvent();

        public bool isOn
        {
            get { return m_IsOn; }
            set { Set(value, true); }
        }

        public void SetIsOnWithoutNotify(bool value)
        {
            Set(value, false);
        }

        void Set(bool value, bool notify)
        {
            if (m_IsOn == value) return;
            m_IsOn = value;
            if (notify) onValueChanged.Invoke(value);
        }

        /// <summary>A tap on the toggle. Returns whether it flipped.</summary>
        public bool Press()
        {
            if (!CanReceiveTap() || !IsInteractable()) return false;
            isOn = !isOn;
            return true;
        }
    }
}
