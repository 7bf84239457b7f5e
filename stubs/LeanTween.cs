// Stand-in for the LeanTween tween library (LeanTween, LTDescr, LeanTweenType): tweens that move,
// scale and rotate objects over their time on the engine's frame loop and call back when done.
// src/LTEvent.cs is the library's LTEvent.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Only two easings exist in this stub; LeanTween's own LeanTweenType has many more, such as
/// easeOutQuad.
/// </summary>
public enum LeanTweenType { linear, easeInOutSine }

public class LTDescr
{
    internal GameObject target;
    internal Action<float> apply;
    internal float time, passed;
    internal int legs = 1;
    internal bool pingPong, back, unscaled;
    internal LeanTweenType ease;
    internal Action onComplete;

    public LTDescr setEase(LeanTweenType type) { ease = type; return this; }
    public LTDescr setOnComplete(Action action) { onComplete = action; return this; }
    public LTDescr setLoopPingPong() { pingPong = true; legs = -1; return this; }
    public LTDescr setLoopClamp() { pingPong = false; legs = -1; return this; }
    // With ping-pong each way counts as one.
    public LTDescr setLoopCount(int count) { legs = count; return this; }
    public LTDescr setUseEstimatedTime(bool useEstimatedTime) { unscaled = useEstimatedTime; return this; }

    // Advances the tween; false once its last leg is done.
    internal bool Step(float dt)
    {
        passed += dt;
        float k = time > 0f ? Mathf.Clamp01(passed / time) : 1f;
        if (ease == LeanTweenType.easeInOutSine) k = 0.5f - 0.5f * Mathf.Cos(k * Mathf.PI);
        apply(back ? 1f - k : k);
        if (passed < time) return true;
        if (legs > 0 && --legs == 0) return false;
        passed = time > 0f ? passed - time : 0f;
        if (pingPong) back = !back;
        return true;
    }
}

public static class LeanTween
{
    // Runs the tweens each frame; it lives on a hidden object kept across scene loads.
    class Runner : MonoBehaviour
    {
        /// <summary>
        /// This list grows without bound, while LeanTween keeps a fixed number of tween slots and
        /// warns when they run out.
        /// </summary>
        internal readonly List<LTDescr> tweens = new List<LTDescr>();

        void Update()
        {
            foreach (LTDescr d in tweens.ToArray())
            {
                if (!tweens.Contains(d)) continue;
                bool alive = d.target != null;
                if (alive && d.Step(d.unscaled ? Time.unscaledDeltaTime : Time.deltaTime)) continue;
                tweens.Remove(d);
                if (!alive || d.onComplete == null) continue;
                try { d.onComplete(); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
    }

    static Runner runner;

    static List<LTDescr> Tweens
    {
        get
        {
            if (runner == null)
            {
                GameObject go = new GameObject("~LeanTween");
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<Runner>();
            }
            return runner.tweens;
        }
    }

    internal static LTDescr Add(GameObject go, float time, Action<float> apply)
    {
        LTDescr d = new LTDescr { target = go, time = time, apply = apply };
        Tweens.Add(d);
        return d;
    }

    public static LTDescr move(GameObject go, Vector3 to, float time)
    {
        Transform t = go.transform;
        Vector3 from = t.position;
        return Add(go, time, k => t.position = Vector3.Lerp(from, to, k));
    }

    public static LTDescr moveLocal(GameObject go, Vector3 to, float time)
    {
        Transform t = go.transform;
        Vector3 from = t.localPosition;
        return Add(go, time, k => t.localPosition = Vector3.Lerp(from, to, k));
    }

    public static LTDescr moveLocalX(GameObject go, float to, float time) { return MoveLocal(go, 0, to, time); }
    public static LTDescr moveLocalY(GameObject go, float to, float time) { return MoveLocal(go, 1, to, time); }
    public static LTDescr moveLocalZ(GameObject go, float to, float time) { return MoveLocal(go, 2, to, time); }

    static LTDescr MoveLocal(GameObject go, int axis, float to, float time)
    {
        Transform t = go.transform;
        float from = t.localPosition[axis];
        return Add(go, time, k =>
        {
            Vector3 p = t.localPosition;
            p[axis] = Mathf.Lerp(from, to, k);
            t.localPosition = p;
        });
    }

    public static LTDescr rotateY(GameObject go, float to, float time) { return Rotate(go, 1, to, time); }
    public static LTDescr rotateZ(GameObject go, float to, float time) { return Rotate(go, 2, to, time); }

    // Turns the local angle about one axis to the given angle, the short way round.
    static LTDescr Rotate(GameObject go, int axis, float to, float time)
    {
        Transform t = go.transform;
        Vector3 start = t.localEulerAngles;
        float from = to - Mathf.DeltaAngle(start[axis], to);
        return Add(go, time, k =>
        {
            Vector3 e = start;
            e[axis] = Mathf.Lerp(from, to, k);
            t.localEulerAngles = e;
        });
    }

    public static LTDescr scale(GameObject go, Vector3 to, float time)
    {
        Transform t = go.transform;
        Vector3 from = t.localScale;
        return Add(go, time, k => t.localScale = Vector3.Lerp(from, to, k));
    }

    public static void cancel(GameObject go) { Tweens.RemoveAll(d => d.target == go); }

    public static bool isTweening(GameObject go) { return Tweens.Exists(d => d.target == go); }
}
