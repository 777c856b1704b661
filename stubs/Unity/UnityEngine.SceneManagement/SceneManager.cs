// Stand-in for UnityEngine.SceneManagement. There are no scene files: LoadScene(name) replaces the scene (at the start of the
// next FrameLoop.Step) with one root object carrying the project's MonoBehaviour class named `name` or `name + "Scene"`.
// Before its Awake, the empty inspector fields (public or [SerializeField], not [HideInInspector]/[NonSerialized]) of type
// GameObject or a Component type are filled with new child objects named after the field: an empty placeholder child for a
// GameObject, a child carrying the component (filled the same way, 3 levels deep) for a Component. As Unity's serializer
// does, a null string becomes "" and a null array or List an empty one. Objects made here have a RectTransform; one made for a
// field stands for a part of the prefab and, like a placeholder, grows the named child that Transform.Find asks of it and
// the component that GetComponentInChildren asks of it.
//   SceneManager.CreateFilled<T>(parent = null)   builds such a filled object anywhere (tests build panels with it).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active;
        static string pending;

        public static Scene GetActiveScene() => active;
        public static void LoadScene(string sceneName) { pending = sceneName; }

        public static T CreateFilled<T>(Transform parent = null) where T : Component => (T)CreateFilled(typeof(T), typeof(T).Name, parent, 0);

        internal static void Reset() { active = default; pending = null; }

        internal static void ApplyPending()
        {
            if (pending == null) return;
            var sceneName = pending;
            pending = null;
            var type = FindSceneType(sceneName);
            if (type == null) { Debug.LogError("Scene '" + sceneName + "' couldn't be loaded: no scene class " + sceneName + " or " + sceneName + "Scene."); return; }
            foreach (var g in FrameLoop.objects.Where(g => g.transform.parentT is null && !g.asset && !g.dontDestroy).ToList()) FrameLoop.DestroyNow(g);
            active = new Scene { name = sceneName };
            CreateFilled(type, sceneName, null, 0);
        }

        static Type FindSceneType(string sceneName)
        {
            var types = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                .Where(t => t.IsClass && !t.IsAbstract && typeof(MonoBehaviour).IsAssignableFrom(t)).ToList();
            return types.FirstOrDefault(t => t.Name == sceneName) ?? types.FirstOrDefault(t => t.Name == sceneName + "Scene");
        }

        // An inactive object gets the component, its fields are filled, then it is activated (so Awake sees the fields).
        static Component CreateFilled(Type type, string name, Transform parent, int depth)
        {
            var go = new GameObject(name) { fieldPart = depth > 0 };
            go.ReplaceTransform(new RectTransform());
            go.SetActive(false);
            go.transform.SetParent(parent, false);
            var c = type == typeof(Transform) ? go.transform : go.AddComponent(type);
            Fill(c, depth);
            go.SetActive(true);
            return c;
        }

        internal static void Fill(Component c, int depth)
        {
            if (depth >= 3) return;
            for (var t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var ft = f.FieldType;
                    if (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsDefined(typeof(HideInInspector)) || f.IsDefined(typeof(NonSerializedAttribute))) continue;
                    var v = f.GetValue(c);
                    if (v is Object o ? o : v != null) continue;
                    if (ft == typeof(string)) f.SetValue(c, "");
                    else if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
                    else if (ft == typeof(GameObject))
                    {
                        var child = new GameObject(f.Name) { placeholder = true };
                        child.transform.SetParent(c.transform, false);
                        f.SetValue(c, child);
                    }
                    else if (typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract && ft != typeof(Component) && ft != typeof(Behaviour) && ft != typeof(MonoBehaviour))
                        f.SetValue(c, CreateFilled(ft, f.Name, c.transform, depth + 1));
                }
        }
    }
}
