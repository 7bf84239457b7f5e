// Stand-in for the iTween tween library: Hash, MoveTo, RotateTo, ScaleTo and Stop with the hash keys
// the game passes (position, rotation, scale, time, islocal, looptype, oncomplete,
// oncompletetarget). The tweens run on the LeanTween stand-in's frame loop.
using System;
using System.Collections;
using UnityEngine;

public static class iTween
{
    public enum LoopType { none, loop, pingPong }

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Transform t = target.transform;
        bool local = IsLocal(args);
        Vector3 from = local ? t.localPosition : t.position, to = (Vector3)args["position"];
        Run(target, args, k =>
        {
            if (local) t.localPosition = Vector3.Lerp(from, to, k);
            else t.position = Vector3.Lerp(from, to, k);
        });
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Transform t = target.transform;
        bool local = IsLocal(args);
        Quaternion from = local ? t.localRotation : t.rotation, to = Quaternion.Euler((Vector3)args["rotation"]);
        Run(target, args, k =>
        {
            if (local) t.localRotation = Quaternion.Slerp(from, to, k);
            else t.rotation = Quaternion.Slerp(from, to, k);
        });
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Transform t = target.transform;
        Vector3 from = t.localScale, to = (Vector3)args["scale"];
        Run(target, args, k => t.localScale = Vector3.Lerp(from, to, k));
    }

    public static void Stop(GameObject target) { LeanTween.cancel(target); }

    static bool IsLocal(Hashtable args) { return args["islocal"] is bool && (bool)args["islocal"]; }

    /// <summary>
    /// Every tween here eases linearly from its first frame. The easetype and delay keys that real
    /// iTween reads are never looked at, and real iTween's default easing is easeOutExpo.
    /// </summary>
    static void Run(GameObject target, Hashtable args, Action<float> apply)
    {
        LTDescr d = LeanTween.Add(target, Convert.ToSingle(args["time"] ?? 1f), apply);
        object loop = args["looptype"];
        if (loop is LoopType && (LoopType)loop == LoopType.loop) d.setLoopClamp();
        if (loop is LoopType && (LoopType)loop == LoopType.pingPong) d.setLoopPingPong();
        string method = args["oncomplete"] as string;
        GameObject receiver = args["oncompletetarget"] as GameObject ?? target;
        if (method != null) d.setOnComplete(() => receiver.SendMessage(method));
    }
}
