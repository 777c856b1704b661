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
    }
}
