// Stand-in for UnityEngine asset types (Sprite, Texture, Texture2D, Material, Shader, Font, AnimationClip, controllers): blank objects that keep their values.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        internal Texture2D() { }
    }

    public sealed class Sprite : Object { }

    public sealed class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }
        public Material(Shader shader) { this.shader = shader; name = shader?.name ?? ""; }
        public Material(Material source) { shader = source.shader; name = source.name; mainTexture = source.mainTexture; colors = new Dictionary<string, Color>(source.colors); floats = new Dictionary<string, float>(source.floats); }
        internal Material() { }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Color GetColor(string name) => colors.TryGetValue(name, out var c) ? c : Color.white;
        public void SetColor(string name, Color value) => colors[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out var f) ? f : 0;
        public void SetFloat(string name, float value) => floats[name] = value;
        public bool HasProperty(string name) => colors.ContainsKey(name) || floats.ContainsKey(name);
    }

    public sealed class Font : Object { }

    public sealed class AnimationClip : Object
    {
        public float length { get; internal set; }
    }

    public class RuntimeAnimatorController : Object
    {
        internal AnimationClip[] clips = new AnimationClip[0];
        public virtual AnimationClip[] animationClips => clips;
    }

    // Pairs each clip of the base controller with its override (null = not overridden).
    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        RuntimeAnimatorController controller;
        readonly Dictionary<AnimationClip, AnimationClip> overrides = new Dictionary<AnimationClip, AnimationClip>();
        public AnimatorOverrideController() { }
        public AnimatorOverrideController(RuntimeAnimatorController controller) { runtimeAnimatorController = controller; }
        public RuntimeAnimatorController runtimeAnimatorController
        {
            get => controller;
            set { controller = value; overrides.Clear(); }
        }
        public int overridesCount => controller?.animationClips.Length ?? 0;
        public override AnimationClip[] animationClips => controller?.animationClips.Select(c => overrides.TryGetValue(c, out var o) && o != null ? o : c).ToArray() ?? new AnimationClip[0];
        public AnimationClip this[AnimationClip original]
        {
            get => overrides.TryGetValue(original, out var o) ? o : null;
            set { if (controller != null && controller.animationClips.Contains(original)) overrides[original] = value; }
        }
        public AnimationClip this[string name]
        {
            get { var c = Clip(name); return c == null ? null : this[c]; }
            set { var c = Clip(name); if (c != null) this[c] = value; }
        }
        AnimationClip Clip(string name) => controller?.animationClips.FirstOrDefault(c => c.name == name);
        public void GetOverrides(List<KeyValuePair<AnimationClip, AnimationClip>> list)
        {
            list.Clear();
            if (controller != null) list.AddRange(controller.animationClips.Select(c => new KeyValuePair<AnimationClip, AnimationClip>(c, this[c])));
        }
        public void ApplyOverrides(IList<KeyValuePair<AnimationClip, AnimationClip>> list)
        {
            foreach (var p in list) this[p.Key] = p.Value;
        }
    }
}
