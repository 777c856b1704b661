// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour (messages and coroutines are run by FrameLoop).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken, enabledCalled, started;

        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }
        public bool CompareTag(string t) => go.tag == t;
        internal virtual bool IsEnabled => true;

        /// <summary>
        /// Unlike Unity, which returns null for a missing component, these calls go through
        /// GameObject, where a placeholder object adds the missing component and returns it.
        /// </summary>
        public T GetComponent<T>() => go.GetComponent<T>();
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>(bool includeInactive = false) => go.GetComponentInParent<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get => _enabled;
            set { if (_enabled == value) return; _enabled = value; FrameLoop.EnabledChanged(this); }
        }
        internal override bool IsEnabled => _enabled;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => FrameLoop.StartRoutine(this, routine ?? throw new NullReferenceException("routine is null"));
        public void StopAllCoroutines() => FrameLoop.StopRoutines(r => r.owner == this);
    }
}
