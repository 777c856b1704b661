// Stands in for Control Freak 2 (namespace ControlFreak2): the rig's components, and CF2Input reading an in-memory input state.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ControlFreak2
{
    public static class CF2Input
    {
        private static readonly Dictionary<string, int> downFrames = new Dictionary<string, int>();
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        // Input state, set by the player program or a test. A button that goes down between frames reads
        // GetButtonDown during the next frame, and GetButton until it is released.
        public static void SetButton(string name, bool pressed)
        {
            if (!pressed) downFrames.Remove(name);
            else if (!downFrames.ContainsKey(name)) downFrames[name] = Time.frameCount;
        }

        public static void SetAxis(string name, float value) { axes[name] = Mathf.Clamp(value, -1f, 1f); }

        public static bool GetButton(string name) => downFrames.ContainsKey(name);
        public static bool GetButtonDown(string name) => downFrames.TryGetValue(name, out var frame) && frame == Time.frameCount;
        public static float GetAxis(string name) => axes.TryGetValue(name, out var v) ? v : 0f;
    }

    public class InputRig : MonoBehaviour { }

    public class GamepadManager : MonoBehaviour { }

    [RequireComponent(typeof(RectTransform))]
    public abstract class TouchControl : MonoBehaviour
    {
        public InputRig rig { get; private set; }

        protected virtual void OnEnable() { InvalidateHierarchy(); }

        // Finds the control's rig again after the control was moved in the hierarchy.
        public void InvalidateHierarchy() { rig = GetComponentInParent<InputRig>(true); }
    }

    public class TouchButton : TouchControl { }

    public class SuperTouchZone : TouchControl { }

    public class TouchButtonSpriteAnimator : MonoBehaviour
    {
        public enum ControlState { Up, Down }

        [Serializable]
        public class SpriteConfig
        {
            public Sprite sprite;
            public Color color = Color.white;
            public float scale = 1f;
        }

        public SpriteConfig spriteUp = new SpriteConfig(), spriteDown = new SpriteConfig();

        public SpriteConfig GetStateSpriteConfig(ControlState state) => state == ControlState.Down ? spriteDown : spriteUp;
    }
}
