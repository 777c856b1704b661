// Stand-in for UnityEngine asset types (Sprite, Material, Shader, Font, AnimationClip, controllers): blank objects that keep their values.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class Sprite : Object { }

    public sealed class Shader : Object
    {
        /// <summary>
        /// Any name gives a new Shader carrying that name, unlike Unity, where a shader that cannot
        /// be found gives null.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public Shader shader { get; set; }
        public Material(Shader shader) { this.shader = shader; name = shader?.name ?? ""; }
        public Material(Material source) { shader = source.shader; name = source.name; colors = new Dictionary<string, Color>(source.colors); floats = new Dictionary<string, float>(source.floats); }
        internal Material() { }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Color GetColor(string name) => colors.TryGetValue(name, out var c) ? c : Color.white;
        public void SetColor(string name, Color value) => colors[name] = value;
        public void SetFloat(string name, float value) => floats[name] = value;
    }

    public sealed class Font : Object { }

    public sealed class AnimationClip : Object
    {
        public float length { get; internal set; }
    }

    public class RuntimeAnimatorController : Object
    {
        /// <summary>
        /// A controller made here starts with no clips, so its animationClips and an override's
        /// overridesCount are empty.
        /// </summary>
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
