// Stand-in for UnityEngine.GameObject: components, active state, layer/tag, find by name; placeholders grow the components asked of them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool activeSelfField = true, asset, placeholder, dontDestroy, fieldPart;

        public int layer;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            AttachRaw(new Transform());
            FrameLoop.objects.Add(this);
        }

        public GameObject gameObject => this;
        public Transform transform => (Transform)comps[0];
        public bool activeSelf => activeSelfField;
        public bool activeInHierarchy => activeSelfField && !asset && !destroyed && (transform.parentT is null || transform.parentT.gameObject.activeInHierarchy);
        internal bool ActiveInTree => activeSelfField && (transform.parentT is null || transform.parentT.gameObject.ActiveInTree);

        public void SetActive(bool value)
        {
            if (activeSelfField == value) return;
            bool was = activeInHierarchy;
            activeSelfField = value;
            FrameLoop.ActiveChanged(this, was);
        }

        internal Component AttachRaw(Component c)
        {
            c.go = this;
            comps.Add(c);
            return c;
        }

        internal void ReplaceTransform(Transform t)
        {
            var old = transform;
            t.go = this;
            t.CopyFrom(old);
            comps[0] = t;
            old.destroyed = true;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type) => AddComponent(type, false);

        internal Component AddComponent(Type type, bool fill)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (r.required != type && FindComponent(r.required) == null && !r.required.IsAbstract) AddComponent(r.required);
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (!(transform is RectTransform) && type == typeof(RectTransform)) ReplaceTransform(new RectTransform());
                return transform;
            }
            var c = AttachRaw((Component)Activator.CreateInstance(type, true));
            if (fill) SceneManager.Fill(c, 0);
            if (activeInHierarchy) FrameLoop.Wake(c);
            return c;
        }

        Component FindComponent(Type t) => comps.FirstOrDefault(t.IsInstanceOfType);

        // A placeholder adds a missing concrete component when asked for it.
        Component Grow(Type t, bool part = false) =>
            (placeholder || part) && !t.IsAbstract && !t.IsInterface && typeof(Component).IsAssignableFrom(t) && !destroyed ? AddComponent(t, true) : null;

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        /// <summary>
        /// Unity returns null when the component is missing; on a placeholder this adds it instead,
        /// and runs Awake and OnEnable if the object is active.
        /// </summary>
        public Component GetComponent(Type t) => FindComponent(t) ?? Grow(t);
        public T[] GetComponents<T>() => comps.OfType<T>().ToArray();

        public T GetComponentInChildren<T>(bool includeInactive = false) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        // An object made for a field (a prefab's part) grows it too, as a button holds its label.
        public Component GetComponentInChildren(Type t, bool includeInactive = false) =>
            InChildren(t, includeInactive).FirstOrDefault() ?? (includeInactive || ActiveInTree ? Grow(t, fieldPart) : null);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => InChildren(typeof(T), includeInactive).Cast<T>().ToArray();

        IEnumerable<Component> InChildren(Type t, bool includeInactive)
        {
            if (!includeInactive && !ActiveInTree) yield break;
            foreach (var c in comps) if (t.IsInstanceOfType(c)) yield return c;
            foreach (var child in transform.children.ToList())
                if (includeInactive || child.gameObject.activeSelfField)
                    foreach (var c in child.gameObject.InChildren(t, includeInactive)) yield return c;
        }

        public T GetComponentInParent<T>(bool includeInactive = false) => (T)(object)GetComponentInParent(typeof(T), includeInactive);
        public Component GetComponentInParent(Type t, bool includeInactive = false)
        {
            for (var tr = transform; tr is not null; tr = tr.parentT)
                if (includeInactive || tr.gameObject.ActiveInTree)
                {
                    var c = tr.gameObject.FindComponent(t);
                    if (c != null) return c;
                }
            return null;
        }
    }
}
