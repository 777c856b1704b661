// Stand-in for UnityEngine.Animator and the legacy Animation: they keep their parameters and the state asked to play; nothing is animated.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum AnimatorCullingMode { AlwaysAnimate, CullUpdateTransforms, CullCompletely }

    public class Animator : Behaviour
    {
        [System.NonSerialized] readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }
        public float speed { get; set; } = 1;
        public bool applyRootMotion { get; set; }
        [System.NonSerialized] string state;

        // No state machine consumes a trigger: it stays set (GetBool reads it) until ResetTrigger.
        public void SetTrigger(string name) => parameters[name] = true;
        public void ResetTrigger(string name) => parameters[name] = false;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v is bool b && b;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public float GetFloat(string name) => parameters.TryGetValue(name, out var v) && v is float f ? f : 0;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public int GetInteger(string name) => parameters.TryGetValue(name, out var v) && v is int i ? i : 0;
        public void Play(string stateName) => state = stateName;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = state };
        public void Rebind() { parameters.Clear(); state = null; }
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) => state == name;
    }

    public sealed class AnimationState
    {
        public string name { get; internal set; }
    }

    // The clips come with the art, which is missing: no states to enumerate, so Play finds none.
    public class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> states = new List<AnimationState>();
        public bool Play(string animation) => states.Any(s => s.name == animation);
        public IEnumerator GetEnumerator() => states.GetEnumerator();
    }
}
