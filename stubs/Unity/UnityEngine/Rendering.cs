// Stand-in for UnityEngine rendering components (Renderer family, MeshFilter, ParticleSystem, Light, Camera, Canvas): they keep their values; nothing is drawn.
using System.Linq;

namespace UnityEngine
{
    public enum SkinQuality { Auto }
    public enum RenderMode { ScreenSpaceOverlay }
    public enum LightType { Point }

    public class Renderer : Behaviour
    {
        Material shared;
        [System.NonSerialized] bool instanced;
        public Material sharedMaterial { get => shared; set { shared = value; instanced = false; } }
        // Like Unity, the first read makes a copy owned by this renderer.
        public Material material
        {
            get
            {
                if (!instanced) { shared = shared ? new Material(shared) { name = shared.name + " (Instance)" } : new Material((Shader)null); instanced = true; }
                return shared;
            }
            set => sharedMaterial = value;
        }
        // One material slot: its instance, as `material` gives it.
        public Material[] materials => new[] { material };
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        public bool updateWhenOffscreen { get; set; }
        public SkinQuality quality { get; set; }
        public bool skinnedMotionVectors { get; set; } = true;
    }

    public class MeshFilter : Component { }

    public class ParticleSystem : Component
    {
        Color color = Color.white;
        public bool isPlaying { get; private set; }
        public MainModule main => new MainModule(this);
        public void Play() { isPlaying = true; foreach (var p in Children()) p.isPlaying = true; }
        public void Stop() { isPlaying = false; foreach (var p in Children()) p.isPlaying = false; }
        ParticleSystem[] Children() => GetComponentsInChildren<ParticleSystem>(true).Where(p => p != this).ToArray();

        public struct MainModule
        {
            readonly ParticleSystem ps;
            internal MainModule(ParticleSystem ps) { this.ps = ps; }
            public MinMaxGradient startColor { get => ps.color; set => ps.color = value.color; }
        }

        public struct MinMaxGradient
        {
            public Color color;
            public MinMaxGradient(Color color) { this.color = color; }
            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color);
        }
    }

    public class Light : Behaviour
    {
        public LightType type { get; set; } = LightType.Point;
        public float intensity { get; set; } = 1;
        public float range { get; set; } = 10;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60;
        public float farClipPlane { get; set; } = 1000;
        public int cullingMask { get; set; } = -1;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5;

        // The enabled camera tagged MainCamera, else (a blank scene has no tags) the first enabled camera.
        public static Camera main
        {
            get
            {
                var cams = FindObjectsOfType<Camera>().Where(c => c.enabled).ToList();
                // Unity returns null when no enabled camera has the MainCamera tag and has no
                // fallback.
                return cams.FirstOrDefault(c => c.CompareTag("MainCamera")) ?? cams.FirstOrDefault();
            }
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float w = Screen.width, h = Screen.height, half = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2) * v.z;
            if (half == 0) return new Vector3(w / 2, h / 2, v.z);
            return new Vector3((v.x / (half * w / h) + 1) * w / 2, (v.y / half + 1) * h / 2, v.z);
        }
    }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public float scaleFactor { get; set; } = 1;
        public int sortingOrder { get; set; }
        // There is no layout pass to bring up to date.
        public static void ForceUpdateCanvases() { }
    }
}
