// Stands in for the UI kit's window component (UnityEngine.UI.UIWindow): shown/hidden state, transitions complete at once.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class UIWindow : MonoBehaviour
    {
        public enum VisualState { Shown, Hidden }
        [Serializable] public class TransitionCompleteEvent : UnityEvent<UIWindow, VisualState> { }

        public VisualState m_StartingState = VisualState.Hidden;
        public TransitionCompleteEvent onTransitionComplete = new TransitionCompleteEvent();
        private VisualState state = VisualState.Hidden;
        private bool transitioned, wired;

        public bool IsOpen => state == VisualState.Shown;

        protected virtual void Awake() { if (!transitioned) state = m_StartingState; }

        // The starting state applies without an event, unless Show or Hide came first.
        protected virtual void Start() { if (!transitioned) state = m_StartingState; }

        public virtual void Show() { gameObject.SetActive(true); TransitionTo(VisualState.Shown); }

        public virtual void Hide() { TransitionTo(VisualState.Hidden); }

        private void TransitionTo(VisualState newState)
        {
            if (!wired) WireInspectorHandler();
            transitioned = true;
            state = newState;
            onTransitionComplete.Invoke(this, newState);
        }

        // Scenes wire the panel's WindowTransitionCompleted(UIWindow, VisualState) in the inspector;
        // without one, the nearest such handler on this object or a parent is wired.
        private void WireInspectorHandler()
        {
            wired = true;
            for (var t = transform; t != null; t = t.parent)
                foreach (var c in t.GetComponents<MonoBehaviour>())
                {
                    var m = c.GetType().GetMethod("WindowTransitionCompleted", new[] { typeof(UIWindow), typeof(VisualState) });
                    if (m == null) continue;
                    onTransitionComplete.AddListener((UnityAction<UIWindow, VisualState>)Delegate.CreateDelegate(typeof(UnityAction<UIWindow, VisualState>), c, m));
                    return;
                }
        }
    }
}
