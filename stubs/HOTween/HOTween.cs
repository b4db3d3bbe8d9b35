// Stand-in for the HOTween v1 tweening library (plain replacement written from the game's calls).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Holoville.HOTween
{
    public enum EaseType { EaseOutCubic, EaseOutQuint, EaseInOutQuint }

    public class TweenEvent
    {
        public object[] parms;
    }

    public class TweenParms
    {
        internal string prop;
        internal Vector3 end;
        internal EaseType ease;
        internal float delay;
        internal Action<TweenEvent> onComplete, onStepComplete;
        internal object[] completeParms, stepParms;

        /// <summary>
        /// Only a Vector3 end value works here, because the cast throws otherwise; HOTween itself
        /// tweens other property types too.
        /// </summary>
        public TweenParms Prop(string propName, object endValue) { prop = propName; end = (Vector3)endValue; return this; }
        public TweenParms Ease(EaseType easeType) { ease = easeType; return this; }
        public TweenParms Delay(float delay) { this.delay = delay; return this; }
        public TweenParms OnComplete(Action<TweenEvent> callback, params object[] parms) { onComplete = callback; completeParms = parms; return this; }
        public TweenParms OnStepComplete(Action<TweenEvent> callback, params object[] parms) { onStepComplete = callback; stepParms = parms; return this; }
    }

    public static class HOTween
    {
        /// <summary>
        /// Here the target must be a Transform and nothing is returned, whereas HOTween.To takes
        /// any object and returns its Tweener.
        /// </summary>
        public static void To(object target, float duration, TweenParms parms) { Core.TweenDriver.Add(new Core.Tween { target = (Transform)target, duration = duration, p = parms }); }
        public static void Kill(object target) { Core.TweenDriver.tweens.RemoveAll(t => ReferenceEquals(t.target, target)); }
    }
}

namespace Holoville.HOTween.Core
{
    // The one "HOTween" GameObject's behaviour: advances every tween by scaled Time.deltaTime.
    internal class TweenDriver : MonoBehaviour
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        static TweenDriver instance;

        internal static void Add(Tween t)
        {
            if (instance == null) instance = new GameObject("HOTween").AddComponent<TweenDriver>();
            tweens.Add(t);
        }

        void Update()
        {
            foreach (Tween t in tweens.ToArray())
                if (tweens.Contains(t) && (t.target == null || t.Step(Time.deltaTime))) tweens.Remove(t);
        }
    }

    internal class Tween
    {
        public Transform target;
        public float duration, elapsed;
        public TweenParms p;
        bool started;
        Vector3 from;

        // Returns true when finished. "rotation" is tweened as Euler angles, linearly, so several turns happen.
        public bool Step(float dt)
        {
            elapsed += dt;
            if (elapsed < p.delay) return false;
            if (!started) { from = Get(); started = true; }
            float k = duration <= 0 ? 1 : Math.Min((elapsed - p.delay) / duration, 1f);
            Set(k < 1 ? from + (p.end - from) * Ease(k) : p.end);
            if (k < 1) return false;
            p.onStepComplete?.Invoke(new TweenEvent { parms = p.stepParms });
            p.onComplete?.Invoke(new TweenEvent { parms = p.completeParms });
            return true;
        }

        float Ease(float t)
        {
            switch (p.ease)
            {
                case EaseType.EaseOutCubic: return 1 - (float)Math.Pow(1 - t, 3);
                case EaseType.EaseOutQuint: return 1 - (float)Math.Pow(1 - t, 5);
                default: return t < 0.5f ? 16 * (float)Math.Pow(t, 5) : 1 - (float)Math.Pow(2 - 2 * t, 5) / 2;
            }
        }

        Vector3 Get() => p.prop == "position" ? target.position : p.prop == "localScale" ? target.localScale : target.eulerAngles;

        void Set(Vector3 v)
        {
            if (p.prop == "position") target.position = v;
            else if (p.prop == "localScale") target.localScale = v;
            else target.eulerAngles = v;
        }
    }
}
