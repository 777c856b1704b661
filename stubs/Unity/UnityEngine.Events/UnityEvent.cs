// Stand-in for UnityEngine.Events: UnityAction delegates and UnityEvent with runtime listeners (a clone starts without them, as in Unity).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public abstract class UnityEventBase : ICloneField
    {
        /// <summary>
        /// The stub keeps only listeners added in code; unlike Unity, there are no persistent
        /// inspector-set calls, so RemoveAllListeners clears every call.
        /// </summary>
        internal readonly List<Delegate> listeners = new List<Delegate>();
        public void RemoveAllListeners() => listeners.Clear();
        object ICloneField.CloneField() => Activator.CreateInstance(GetType(), true);
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() { foreach (UnityAction l in listeners.ToArray()) l(); }
    }

    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) => listeners.Add(call);
        public void Invoke(T0 arg0, T1 arg1) { foreach (UnityAction<T0, T1> l in listeners.ToArray()) l(arg0, arg1); }
    }
}
