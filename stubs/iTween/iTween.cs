// Stand-in for the iTween tweening library (plain replacement written from the game's calls).
using System;
using System.Collections;
using UnityEngine;

// Added to the target GameObject; tweens one value over Time.deltaTime, then calls "oncomplete" and removes itself.
public class iTween : MonoBehaviour
{
    /// <summary>
    /// Each Launch adds an iTween component to the target and reads the end value, time, ease,
    /// local flag and completion message from the hashtable. Update captures the start value on the
    /// first frame and interpolates by elapsed time. When the tween finishes, it removes itself and
    /// sends oncomplete.
    /// </summary>
    public enum EaseType { easeOutQuint, elastic }

    public static class Defaults
    {
        public static EaseType easeType;
    }

    string kind, oncomplete;
    bool local, started;
    Vector3 from, to;
    float time, elapsed;
    EaseType ease;
    GameObject oncompleteTarget;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args, "position"); }
    public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
    public static void ScaleTo(GameObject target, Vector3 scale, float time) { Launch(target, "scale", Hash("scale", scale, "time", time), "scale"); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args, "rotation"); }

    public static void AudioTo(GameObject target, float volume, float pitch, float time)
    {
        if (target.GetComponent<AudioSource>() != null) Launch(target, "audio", Hash("to", new Vector3(volume, pitch, 0), "time", time), "to");
    }

    static void Launch(GameObject target, string kind, Hashtable args, string endKey)
    {
        args = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
        iTween t = target.AddComponent<iTween>();
        t.kind = kind;
        t.to = (Vector3)args[endKey];
        // Keys other than these, such as delay or looptype, are ignored here, while iTween honors
        // them.
        t.local = args["islocal"] is bool b && b;
        t.time = args["time"] == null ? 1f : Convert.ToSingle(args["time"]);
        t.ease = args["easetype"] is EaseType e ? e : Defaults.easeType;
        t.oncomplete = args["oncomplete"] as string;
        t.oncompleteTarget = args["oncompletetarget"] as GameObject ?? target;
    }

    void Update()
    {
        if (!started) { from = Get(); started = true; }
        elapsed += Time.deltaTime;
        float k = time <= 0 ? 1 : Math.Min(elapsed / time, 1f);
        Set(k < 1 ? from + (to - from) * Ease(k) : to);
        if (k < 1) return;
        Destroy(this);
        if (oncomplete != null) UnityEngine.StandIn.Engine.SendMessage(oncompleteTarget, oncomplete);
    }

    float Ease(float t)
    {
        if (ease == EaseType.easeOutQuint) return 1 - (float)Math.Pow(1 - t, 5);
        return (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075) * 2 * Math.PI / 0.3) + 1);
    }

    // "rotate" spins linearly through the Euler angles, so several turns happen.
    Vector3 Get()
    {
        Transform t = transform;
        switch (kind)
        {
            case "move": return local ? t.localPosition : t.position;
            case "rotate": return local ? t.localEulerAngles : t.eulerAngles;
            case "scale": return t.localScale;
            default: AudioSource a = GetComponent<AudioSource>(); return new Vector3(a.volume, a.pitch, 0);
        }
    }

    void Set(Vector3 v)
    {
        Transform t = transform;
        switch (kind)
        {
            case "move": if (local) t.localPosition = v; else t.position = v; break;
            case "rotate": if (local) t.localEulerAngles = v; else t.eulerAngles = v; break;
            case "scale": t.localScale = v; break;
            default: AudioSource a = GetComponent<AudioSource>(); a.volume = v.x; a.pitch = v.y; break;
        }
    }
}
