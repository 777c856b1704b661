// Stand-in for UnityEngine.LayerMask, with the project's layers (Tags and Layers settings) defined.
namespace UnityEngine
{
    public struct LayerMask
    {
        static readonly string[] layers =
        {
            "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
            "Hero", "Ally", "NPC", "Enemy", "Environment", "Projectile", "Weapon", "EnemyWeapon",
            "Breakable", "Pickable", "BreakablesOpened", "EnvMenu", "DMMap", "", "", "",
            "", "", "", "", "", "", "", ""
        };
        int mask;
        public int value { get => mask; set => mask = value; }
        public static implicit operator int(LayerMask m) => m.mask;
        public static implicit operator LayerMask(int i) => new LayerMask { mask = i };
        public static int NameToLayer(string layerName) => string.IsNullOrEmpty(layerName) ? -1 : System.Array.IndexOf(layers, layerName);
        public static string LayerToName(int layer) => layer >= 0 && layer < 32 ? layers[layer] : "";
        public static int GetMask(params string[] layerNames)
        {
            int m = 0;
            foreach (var n in layerNames) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; }
            return m;
        }
    }
}
