// Stand-in for UnityEngine.Input and KeyCode. There is no keyboard: the player program or a test presses a key with
// Input.PressKey(key); GetKeyDown answers true for it during the next frame that FrameLoop.Step runs.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

        public static void PressKey(KeyCode key) => pressed.Add(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        // Called by FrameLoop at the start of each frame: the keys pressed since the last frame are down during this one.
        internal static void NextFrame()
        {
            down.Clear();
            down.UnionWith(pressed);
            pressed.Clear();
        }
        internal static void Reset() { pressed.Clear(); down.Clear(); }
    }
}
