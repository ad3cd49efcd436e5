// Stand-in for iTween, written from its callers: MoveTo, ScaleTo and RotateTo move the axes given (x, y, z)
// linearly over "time" seconds, frame by frame, once or ping-pong ("looptype"), then send "oncomplete" to
// "oncompletetarget" (by default the tweened object). A new tween of the same kind replaces the old one.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Tweens one transform property per component. A missing "time" reads as zero, so the tween
/// finishes inside the launching call, where iTween defaults to one second. Every tween is linear
/// whatever "easetype" says.
/// </summary>
public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear
    }

    public enum LoopType
    {
        pingPong
    }

    static readonly string[] Axes = { "x", "y", "z" };
    string kind;
    Hashtable args;
    Vector3 from, to;
    float elapsed;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, "move", args);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, "scale", args);
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Launch(target, "rotate", args);
    }

    static void Launch(GameObject target, string kind, Hashtable args)
    {
        foreach (iTween old in target.GetComponents<iTween>())
        {
            if (old.kind == kind) Destroy(old);
        }
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.from = tween.to = tween.Value;
        for (int i = 0; i < 3; i++)
        {
            if (args.ContainsKey(Axes[i])) tween.to[i] = Convert.ToSingle(args[Axes[i]]);
        }
        if (tween.Seconds == 0) tween.Update();
    }

    float Seconds
    {
        get { return Convert.ToSingle(args["time"]); }
    }

    Vector3 Value
    {
        get
        {
            if (kind == "scale") return transform.localScale;
            if (kind == "rotate") return transform.eulerAngles;
            return args.ContainsKey("islocal") ? transform.localPosition : transform.position;
        }
        set
        {
            if (kind == "scale") transform.localScale = value;
            else if (kind == "rotate") transform.eulerAngles = value;
            else if (args.ContainsKey("islocal")) transform.localPosition = value;
            else transform.position = value;
        }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float part = Seconds > 0 ? Math.Min(elapsed / Seconds, 1f) : 1f;
        Vector3 value = Value;
        for (int i = 0; i < 3; i++)
        {
            if (args.ContainsKey(Axes[i])) value[i] = from[i] * (1 - part) + to[i] * part;
        }
        Value = value;
        if (part < 1f) return;
        if (args.ContainsKey("looptype"))
        {
            (from, to) = (to, from);
            elapsed = 0f;
            return;
        }
        Destroy(this);
        if (args.ContainsKey("oncomplete"))
        {
            (args["oncompletetarget"] as GameObject ?? gameObject).SendMessage((string)args["oncomplete"]);
        }
    }
}
