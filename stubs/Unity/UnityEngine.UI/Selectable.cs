// Stands in for uGUI's Button, Toggle and ToggleGroup (UnityEngine.UI): click events, toggle state and exclusive groups.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class Toggle : MonoBehaviour
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        private bool on = true;
        private ToggleGroup toggleGroup;

        public ToggleGroup group
        {
            get => toggleGroup;
            set { toggleGroup?.toggles.Remove(this); toggleGroup = value; value?.toggles.Add(this); if (on) value?.NotifyToggleOn(this); }
        }

        // Setting the value raises onValueChanged when it changes; turning on switches the rest of the group off.
        public bool isOn
        {
            get => on;
            set
            {
                if (on == value) return;
                if (!value && toggleGroup != null && !toggleGroup.allowSwitchOff && !toggleGroup.AnyOtherOn(this)) return;
                on = value;
                if (value) toggleGroup?.NotifyToggleOn(this);
                onValueChanged.Invoke(value);
            }
        }
    }

    public class ToggleGroup : MonoBehaviour
    {
        public bool allowSwitchOff;
        internal readonly List<Toggle> toggles = new List<Toggle>();

        public void NotifyToggleOn(Toggle toggle)
        {
            foreach (var t in toggles.ToArray()) if (t != toggle) t.isOn = false;
        }

        internal bool AnyOtherOn(Toggle toggle) => toggles.Exists(t => t != toggle && t.isOn);
    }
}
