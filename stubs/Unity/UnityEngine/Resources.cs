// Stand-in for UnityEngine.Resources: the art is missing, so Load gives a blank placeholder of the asked type,
// named after the last segment of the path and kept until UnloadUnusedAssets. A GameObject is a placeholder
// prefab (not in the scene; it grows the components asked of it). Load(path) without a type gives an
// AnimationClip under "Animations/", else a GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path) => Load(path, path.StartsWith("Animations/") ? typeof(AnimationClip) : typeof(GameObject));
        public static Object Load(string path, Type type)
        {
            if (loaded.TryGetValue((path, type), out var o) && o) return o;
            var name = path.Substring(path.LastIndexOf('/') + 1);
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                var go = new GameObject(name) { asset = true, placeholder = true };
                o = type == typeof(GameObject) ? go : go.GetComponent(type);
            }
            else
            {
                o = (Object)Activator.CreateInstance(type, true);
                o.name = name;
            }
            return loaded[(path, type)] = o;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            loaded.Clear();
            return new AsyncOperation { isDone = true };
        }
    }
}
