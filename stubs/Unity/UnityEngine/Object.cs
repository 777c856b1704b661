// Stand-in for UnityEngine.Object: names, Unity-style null for destroyed objects, Destroy, Instantiate (hierarchy clone), Find.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // A field value that Instantiate must not share between original and clone (UnityEvent: runtime listeners are not copied).
    internal interface ICloneField { object CloneField(); }

    public class Object
    {
        string _name = "";
        internal bool destroyed;
        static int nextId;
        readonly int id = ++nextId;

        public virtual string name { get => _name; set => _name = value; }
        public override string ToString() => name + " (" + GetType().FullName + ")";
        /// <summary>
        /// Reference equality only, so a destroyed object's Equals(null) is false, whereas in Unity
        /// it is true like the == operator.
        /// </summary>
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => id;

        static bool IsNull(Object o) => o is null || o.destroyed;
        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b) { bool an = IsNull(a), bn = IsNull(b); return an || bn ? an && bn : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object obj) => FrameLoop.Destroy(obj, 0);
        public static void Destroy(Object obj, float t) => FrameLoop.Destroy(obj, t);
        public static void DontDestroyOnLoad(Object obj)
        {
            var go = obj as GameObject ?? (obj as Component)?.gameObject;
            // Marks the root of whatever hierarchy the object is in; Unity keeps only root objects
            // and warns for a child.
            if (go) go.transform.root.gameObject.dontDestroy = true;
        }

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object FindObjectOfType(Type t) => FindObjectsOfType(t).FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
        public static Object[] FindObjectsOfType(Type t) =>
            FrameLoop.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.Cast<Object>().Prepend(g)).Where(t.IsInstanceOfType).ToArray();

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null, false);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Instantiate(original, parent, false);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)Clone(original, parent, false, t => { t.position = position; t.rotation = rotation; });
        }
        public static T Instantiate<T>(T original, Transform parent, bool instantiateInWorldSpace) where T : Object
        {
            return (T)Clone(original, parent, instantiateInWorldSpace, null);
        }

        static Object Clone(Object original, Transform parent, bool worldSpace, Action<Transform> place)
        {
            if (IsNull(original)) throw new ArgumentException("Instantiate was given no object to copy.");
            var srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo is null)
            {
                var copy = (Object)original.MemberwiseClone();
                CopyFields(original, copy, typeof(Object), null);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            var root = CloneTree(srcGo, map);
            root.name = srcGo.name + "(Clone)";
            var src = srcGo.transform;
            foreach (var pair in map) if (pair.Key is Component c) CopyFields(c, pair.Value, c is Transform ? typeof(Transform) : typeof(Component), map);
            var rt = root.transform;
            rt.SetParent(parent, false);
            rt.localScale = src.localScale;
            if (parent is null || worldSpace) { rt.position = src.position; rt.rotation = src.rotation; }
            else { rt.localPosition = src.localPosition; rt.localRotation = src.localRotation; }
            place?.Invoke(root.transform);
            root.asset = false;
            if (root.activeInHierarchy) FrameLoop.Activate(root);
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name) { asset = true, layer = src.layer, tag = src.tag, placeholder = src.placeholder };
            go.activeSelfField = src.activeSelfField;
            if (src.transform is RectTransform) go.ReplaceTransform(new RectTransform());
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (var c in src.comps.Skip(1)) map[c] = go.AttachRaw((Component)Activator.CreateInstance(c.GetType(), true));
            foreach (Transform child in src.transform)
            {
                var cg = CloneTree(child.gameObject, map);
                cg.asset = false;
                cg.transform.SetParent(go.transform, false);
                cg.transform.localPosition = child.localPosition; cg.transform.localRotation = child.localRotation; cg.transform.localScale = child.localScale;
            }
            return go;
        }

        // Shallow member-wise copy; references into the cloned hierarchy are remapped, collections copied.
        static void CopyFields(object src, object dst, Type stop, Dictionary<Object, Object> map)
        {
            var stubs = typeof(Object).Assembly;
            for (var t = src.GetType(); t != stop && t != null; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    // Readonly fields pass here too, though Unity's serializer never copies them.
                    if (t.Assembly != stubs && !(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsDefined(typeof(NonSerializedAttribute))) continue;
                    f.SetValue(dst, Remap(f.GetValue(src), map));
                }
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case Object o: return map != null && map.TryGetValue(o, out var n) ? n : o;
                case ICloneField cf: return cf.CloneField();
                case Array a:
                    var arr = (Array)a.Clone();
                    if (!a.GetType().GetElementType().IsValueType) for (int i = 0; i < arr.Length; i++) arr.SetValue(Remap(arr.GetValue(i), map), i);
                    return arr;
                case IList l when v.GetType().IsGenericType:
                    var list = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var e in l) list.Add(Remap(e, map));
                    return list;
                default:
                    // A plain class instance stays shared between original and clone, where Unity
                    // copies a serializable class into a new instance. Dictionaries and HashSets
                    // are copied with their contents, where Unity does not serialize them and the
                    // clone keeps its own initial value.
                    var vt = v?.GetType();
                    return vt != null && vt.IsGenericType && (v is IDictionary || vt.GetGenericTypeDefinition() == typeof(HashSet<>)) ? Activator.CreateInstance(vt, v) : v;
            }
        }
    }
}
