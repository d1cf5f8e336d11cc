// Stand-in for iTween, an animation plug-in sold with the engine and on no registry: a small
// working replacement of the calls the scripts make. MoveTo moves an object to a position, or along
// a path, over a time with an ease; pingPong loops back and forth for ever; at the end the
// oncomplete method is called on the scripts of oncompletetarget. Keys are read whatever their case.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
        easeInOutBack
    }

    public enum LoopType
    {
        none,
        pingPong
    }

    Vector3[] points;
    float duration;
    float elapsed;
    EaseType ease;
    LoopType loop;
    string onComplete;
    GameObject onCompleteTarget;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2)
            table[args[i]] = args[i + 1];
        return table;
    }

    /// <summary>A new move on an object replaces the one it is making.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        Stop(target);
        iTween tween = target.AddComponent<iTween>();
        Vector3[] path = args["path"] as Vector3[];
        tween.points = new Vector3[path == null ? 2 : path.Length + 1];
        tween.points[0] = target.transform.position;
        if (path == null)
            tween.points[1] = (Vector3)args["position"];
        else
            Array.Copy(path, 0, tween.points, 1, path.Length);
        tween.duration = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
        tween.ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
        tween.loop = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
        tween.onComplete = args["oncomplete"] as string;
        tween.onCompleteTarget = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : target;
    }

    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>())
        {
            tween.enabled = false;
            Destroy(tween);
        }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = duration > 0 ? elapsed / duration : 1;
        if (loop == LoopType.pingPong)
        {
            t %= 2;
            transform.position = PointAt(Ease(t > 1 ? 2 - t : t));
            return;
        }
        transform.position = PointAt(Ease(Math.Min(t, 1)));
        if (t < 1)
            return;
        enabled = false;
        Destroy(this);
        if (onComplete != null && onCompleteTarget != null)
            foreach (MonoBehaviour mb in onCompleteTarget.GetComponents<MonoBehaviour>())
                Engine.Call(mb, onComplete);
    }

    float Ease(float t)
    {
        if (ease == EaseType.linear)
            return t;
        const float s = 1.70158f * 1.525f;
        if (t < 0.5f)
            return 2 * t * 2 * t * ((s + 1) * 2 * t - s) / 2;
        float u = 2 * t - 2;
        return (u * u * ((s + 1) * u + s) + 2) / 2;
    }

    /// <summary>The point at fraction f of the way along the points, by length.</summary>
    Vector3 PointAt(float f)
    {
        float total = 0;
        for (int i = 1; i < points.Length; i++)
            total += Vector3.Distance(points[i - 1], points[i]);
        float left = f * total;
        for (int i = 1; i < points.Length; i++)
        {
            float length = Vector3.Distance(points[i - 1], points[i]);
            if (left <= length && length > 0)
                return points[i - 1] + (points[i] - points[i - 1]) * (left / length);
            left -= length;
        }
        return points[points.Length - 1];
    }
}
