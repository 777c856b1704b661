// Stands in for the Unity player loop. The player program and the tests drive it:
//   FrameLoop.Step()        runs one frame: pending scene load, Starts, FixedUpdate, Update, coroutines,
//                           LateUpdate, OnGUI, end-of-frame coroutines and destroys, then advances Time.
//   FrameLoop.Run(frames)   calls Step that many times.
//   FrameLoop.Reset()       destroys every object (scene, DontDestroyOnLoad, Resources placeholders), stops all
//                           coroutines, resets Time (timeScale 1), Input, the active scene, the error count and
//                           the billing test hook (a paid purchase a test set up and did not use).
//   FrameLoop.Errors        how many exceptions messages and coroutines have thrown (each is also logged).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class FrameLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<(Object obj, float time)> doomed = new List<(Object, float)>();
        static readonly Dictionary<Type, MethodInfo[]> messages = new Dictionary<Type, MethodInfo[]>();
        static readonly string[] names = { "Awake", "OnEnable", "Start", "FixedUpdate", "Update", "LateUpdate", "OnGUI", "OnDisable", "OnDestroy" };
        const int Awake = 0, OnEnable = 1, Start = 2, FixedUpdate = 3, Update = 4, LateUpdate = 5, OnGUI = 6, OnDisable = 7, OnDestroy = 8;
        const int Fixed = 0, Frame = 1, End = 2;
        static float fixedAcc;

        public static int Errors { get; private set; }

        public static void Run(int frames) { for (int i = 0; i < frames; i++) Step(); }

        public static void Step()
        {
            SceneManager.ApplyPending();
            Input.NextFrame();
            Pass(Start);
            // Unlike Unity, the fixed steps are not capped by a maximum delta time, so one long
            // frame runs every FixedUpdate that fits into it.
            for (fixedAcc += Time.unscaledDeltaTime * Time.timeScale; fixedAcc >= Time.fixedDeltaTime * 0.999f; fixedAcc -= Time.fixedDeltaTime)
            {
                Time.inFixed = true;
                Pass(FixedUpdate);
                Time.inFixed = false;
                Resume(Fixed);
            }
            Pass(Update);
            Resume(Frame);
            Pass(LateUpdate);
            Pass(OnGUI);
            Resume(End);
            for (var due = Due(); due.Count > 0; due = Due()) foreach (var o in due) DestroyNow(o);
            Time.Advance();
        }

        public static void Reset()
        {
            foreach (var g in objects.Where(g => g.transform.parentT is null).ToList()) DestroyNow(g);
            objects.Clear();
            routines.Clear();
            doomed.Clear();
            fixedAcc = 0;
            Errors = 0;
            Time.Reset();
            Input.Reset();
            SceneManager.Reset();
            Purchasing.UnityPurchasing.Reset();
            Resources.UnloadUnusedAssets();
        }

        // ---- messages

        static MethodInfo[] Messages(Type t)
        {
            if (!messages.TryGetValue(t, out var m)) messages[t] = m = names.Select(n => FindMethod(t, n)).ToArray();
            return m;
        }

        // The most-derived declaration, public or not, taking no parameters.
        static MethodInfo FindMethod(Type t, string name)
        {
            for (; t != typeof(Object); t = t.BaseType)
            {
                var m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null) return m;
            }
            return null;
        }

        static void Call(Component c, int msg)
        {
            var m = Messages(c.GetType())[msg];
            if (m == null) return;
            try
            {
                // Any message that returns an IEnumerator is started as a coroutine here, while
                // Unity accepts that for Start but reports an error for Update.
                if (m.Invoke(c, null) is IEnumerator e && c is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException ex) { Fail(ex.InnerException); }
        }

        internal static void Fail(Exception ex) { Errors++; Debug.LogException(ex); }

        static bool Live(Component c) => !c.destroyed && c.awoken && c.IsEnabled && c.go.activeInHierarchy;

        static void Pass(int msg)
        {
            foreach (var g in objects.ToArray())
                if (g.activeInHierarchy)
                    foreach (var c in g.comps.ToArray())
                    {
                        if (!Live(c)) continue;
                        if (!c.started) { c.started = true; Call(c, Start); }
                        if (msg != Start && Live(c)) Call(c, msg);
                    }
        }

        internal static void Wake(Component c)
        {
            if (c.destroyed) return;
            if (!c.awoken) { c.awoken = true; Call(c, Awake); }
            if (c.IsEnabled && !c.enabledCalled && !c.destroyed && c.go.activeInHierarchy) { c.enabledCalled = true; Call(c, OnEnable); }
        }

        static void Disable(Component c)
        {
            if (!c.enabledCalled) return;
            c.enabledCalled = false;
            Call(c, OnDisable);
        }

        internal static void Activate(GameObject g)
        {
            if (!g.activeInHierarchy) return;
            foreach (var c in g.comps.ToArray()) Wake(c);
            foreach (var t in g.transform.children.ToArray()) Activate(t.gameObject);
        }

        static void Deactivate(GameObject g)
        {
            foreach (var c in g.comps.ToArray()) Disable(c);
            StopRoutines(r => r.owner.go == g);
            foreach (var t in g.transform.children.ToArray()) Deactivate(t.gameObject);
        }

        internal static void ActiveChanged(GameObject g, bool was)
        {
            bool now = g.activeInHierarchy;
            if (was == now) return;
            if (now) Activate(g); else Deactivate(g);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!b.go.activeInHierarchy) return;
            if (b.enabled) Wake(b); else Disable(b);
        }

        // ---- destroy

        internal static void Destroy(Object o, float t)
        {
            if (o is null || o.destroyed) return;
            doomed.Add((o, Time.time + t));
        }

        static List<Object> Due()
        {
            var due = doomed.Where(d => d.time <= Time.time).Select(d => d.obj).ToList();
            doomed.RemoveAll(d => d.time <= Time.time);
            return due;
        }

        internal static void DestroyNow(Object o)
        {
            if (o is null || o.destroyed) return;
            switch (o)
            {
                case GameObject g:
                    Kill(g);
                    g.transform.parentT?.children.Remove(g.transform);
                    break;
                case Transform:
                    Debug.LogError("A transform cannot be destroyed on its own; destroy its object.");
                    break;
                case Component c:
                    Disable(c);
                    if (c.awoken) Call(c, OnDestroy);
                    StopRoutines(r => r.owner == c);
                    c.go.comps.Remove(c);
                    c.destroyed = true;
                    break;
                default:
                    o.destroyed = true;
                    break;
            }
        }

        static void Kill(GameObject g)
        {
            foreach (var c in g.comps.ToArray()) Disable(c);
            foreach (var c in g.comps.ToArray()) if (c.awoken) Call(c, OnDestroy);
            StopRoutines(r => r.owner.go == g);
            g.destroyed = true;
            foreach (var c in g.comps) c.destroyed = true;
            objects.Remove(g);
            foreach (var t in g.transform.children.ToArray()) Kill(t.gameObject);
        }

        // ---- coroutines

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator e)
        {
            if (!owner.go.activeInHierarchy)
            {
                Debug.LogError("No coroutine starts on '" + owner.name + "': its object is not active.");
                return null;
            }
            var c = new Coroutine { owner = owner };
            c.stack.Push(e);
            routines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopRoutines(Func<Coroutine, bool> which)
        {
            foreach (var c in routines.Where(which).ToList()) { c.done = true; c.stack.Clear(); }
            routines.RemoveAll(c => c.done);
        }

        static void Advance(Coroutine c)
        {
            while (c.stack.Count > 0 && !c.done)
            {
                var e = c.stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { Fail(ex); more = false; c.stack.Clear(); }
                if (c.done) return;
                if (!more) { if (c.stack.Count > 0) c.stack.Pop(); continue; }
                if (e.Current is IEnumerator inner) { c.stack.Push(inner); continue; }
                c.wait = e.Current;
                c.frame = Time.frameCount;
                if (c.wait is WaitForSeconds w) c.until = Time.time + w.seconds;
                if (c.wait is Coroutine sub && sub.done) continue;
                return;
            }
            if (c.done) return;
            c.done = true;
            foreach (var r in routines.ToArray()) if (!r.done && r.wait == c && r.owner && r.owner.go.activeInHierarchy) Advance(r);
        }

        static bool Ready(Coroutine c, int phase)
        {
            switch (c.wait)
            {
                case WaitForEndOfFrame _: return phase == End;
                case WaitForFixedUpdate _: return phase == Fixed && Time.frameCount > c.frame;
                case Coroutine sub: return sub.done && phase == Frame;
                case AsyncOperation op: return phase == Frame && op.isDone;
                case WaitForSeconds _: return phase == Frame && Time.frameCount > c.frame && Time.time + 1e-4f >= c.until;
                default: return phase == Frame && Time.frameCount > c.frame;
            }
        }

        static void Resume(int phase)
        {
            foreach (var c in routines.ToArray())
            {
                if (c.done) continue;
                if (!c.owner || !c.owner.go.activeInHierarchy) c.done = true;
                else if (Ready(c, phase)) Advance(c);
            }
            routines.RemoveAll(c => c.done);
        }
    }
}
