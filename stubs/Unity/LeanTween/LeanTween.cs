// Stands in for the LeanTween package (LeanTween, LTDescr): tweens of UI and transform values, advanced each frame by a hidden runner object.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LTDescr
{
    internal GameObject target;
    internal float time, passed;
    // Called on the first step: reads the start value and returns the setter for an eased ratio.
    internal Func<Action<float>> begin;
    private Action<float> set;
    private Func<float, float> ease = r => r;

    public LTDescr setEaseOutBack() { ease = r => { r -= 1f; return r * r * (2.70158f * r + 1.70158f) + 1f; }; return this; }

    // False once the tween has ended (or its object is gone).
    internal bool Step(float dt)
    {
        if (target == null) return false;
        if (set == null) set = begin();
        passed += dt;
        var r = time <= 0f ? 1f : Mathf.Clamp01(passed / time);
        set(ease(r));
        return r < 1f;
    }
}

public class LeanTween : MonoBehaviour
{
    private static readonly List<LTDescr> tweens = new List<LTDescr>();
    private static LeanTween runner;

    private static LTDescr Add(GameObject target, float time, Func<Action<float>> begin)
    {
        if (runner == null)
        {
            var go = new GameObject("~LeanTween");
            DontDestroyOnLoad(go);
            runner = go.AddComponent<LeanTween>();
        }
        var d = new LTDescr { target = target, time = time, begin = begin };
        tweens.Add(d);
        return d;
    }

    private void Update()
    {
        foreach (var d in tweens.ToArray()) if (!d.Step(Time.deltaTime)) tweens.Remove(d);
    }

    private static float Lerp(float a, float b, float r) => a + (b - a) * r;

    public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time) =>
        Add(gameObject, time, () => r => callOnUpdate(Lerp(from, to, r)));

    public static LTDescr scale(RectTransform rectTrans, Vector3 to, float time) =>
        Add(rectTrans.gameObject, time, () => { var from = rectTrans.localScale; return r => rectTrans.localScale = from + (to - from) * r; });

    // Fades the Graphic (Text, Image) of the rect.
    public static LTDescr alpha(RectTransform rectTrans, float to, float time) =>
        Add(rectTrans.gameObject, time, () =>
        {
            var g = rectTrans.GetComponent<Graphic>();
            var from = g != null ? g.color.a : to;
            return r => { if (g == null) return; var c = g.color; c.a = Lerp(from, to, r); g.color = c; };
        });

    public static LTDescr moveY(RectTransform rectTrans, float to, float time) =>
        Add(rectTrans.gameObject, time, () => { var from = rectTrans.anchoredPosition3D.y; return r => { var p = rectTrans.anchoredPosition3D; p.y = Lerp(from, to, r); rectTrans.anchoredPosition3D = p; }; });

    public static LTDescr moveLocalX(GameObject gameObject, float to, float time) => MoveLocal(gameObject, 0, to, time);
    public static LTDescr moveLocalY(GameObject gameObject, float to, float time) => MoveLocal(gameObject, 1, to, time);

    private static LTDescr MoveLocal(GameObject go, int axis, float to, float time) =>
        Add(go, time, () => { var t = go.transform; var from = t.localPosition[axis]; return r => { var p = t.localPosition; p[axis] = Lerp(from, to, r); t.localPosition = p; }; });
}
