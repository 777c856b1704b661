// Stands in for uGUI's Button and Toggle (UnityEngine.UI): click events and toggle state.
using System;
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
        public bool isOn { get; set; } = true;
    }
}
