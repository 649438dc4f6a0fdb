// Stand-in for the iTween library: Hash, MoveBy and RotateBy, run by the frame loop as a component
// on the target that moves or turns it over time with the easing, delay and loop type asked for.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    bool rotate;
    Vector3 from, amount;
    float time, delay, legStart;
    string easeType, loopType;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    /// <summary>Moves by x, y and z units along the object's axes.</summary>
    public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, false); }

    /// <summary>Turns by x, y and z full turns (0.25 is 90 degrees).</summary>
    public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, true); }

    static void Launch(GameObject target, Hashtable args, bool rotate)
    {
        var tween = target.AddComponent<iTween>();
        tween.rotate = rotate;
        tween.amount = new Vector3(Number(args, "x", 0), Number(args, "y", 0), Number(args, "z", 0)) * (rotate ? 360f : 1f);
        tween.from = rotate ? target.transform.eulerAngles : target.transform.position;
        tween.time = Number(args, "time", 1);
        tween.delay = Number(args, "delay", 0);
        tween.easeType = args["easeType"] as string ?? "easeOutExpo";
        tween.loopType = args["loopType"] as string ?? "none";
        tween.legStart = Time.time;
    }

    static float Number(Hashtable args, string key, float def)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : def;
    }

    void Update()
    {
        float t = Time.time - legStart - delay;
        if (t < 0) return;
        float p = Math.Min(t / time, 1f);
        Vector3 value = from + amount * Ease(easeType, p);
        if (rotate) transform.eulerAngles = value;
        else transform.position = value;
        if (p < 1f) return;
        legStart += delay + time;
        if (loopType == "pingPong") { from = from + amount; amount = amount * -1f; }
        else if (loopType != "loop") Destroy(this);
    }

    /// <summary>Robert Penner's easing equations, from 0 at p = 0 to 1 at p = 1.</summary>
    static float Ease(string type, float p)
    {
        switch (type)
        {
            case "linear": return p;
            case "easeInOutExpo":
                if (p == 0 || p == 1) return p;
                p *= 2;
                if (p < 1) return 0.5f * (float)Math.Pow(2, 10 * (p - 1));
                return 0.5f * (-(float)Math.Pow(2, -10 * (p - 1)) + 2);
            case "easeInOutBack":
                float s = 1.70158f * 1.525f;
                p *= 2;
                if (p < 1) return 0.5f * (p * p * ((s + 1) * p - s));
                p -= 2;
                return 0.5f * (p * p * ((s + 1) * p + s) + 2);
            default: // easeOutExpo
                return p == 1 ? 1 : -(float)Math.Pow(2, -10 * p) + 1;
        }
    }
}
