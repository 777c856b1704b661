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
        public string tag { get => go.tag; set => go.tag = value; }
        public bool CompareTag(string t) => go.tag == t;
        internal virtual bool IsEnabled => true;

        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type t) => go.GetComponent(t);
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) => go.GetComponentsInChildren(includeInactive, result);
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
        public bool isActiveAndEnabled => _enabled && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => FrameLoop.StartRoutine(this, routine ?? throw new NullReferenceException("routine is null"));
        public void StopCoroutine(Coroutine routine) => FrameLoop.StopRoutines(r => r == routine);
        public void StopCoroutine(IEnumerator routine) => FrameLoop.StopRoutines(r => r.owner == this && r.Root == routine);
        public void StopAllCoroutines() => FrameLoop.StopRoutines(r => r.owner == this);
    }
}
