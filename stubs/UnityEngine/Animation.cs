// Stand-in for UnityEngine's Animator (bool parameters), legacy Animation and AnimationState; nothing animates.
// State is kept in immutable dictionaries so that a field-by-field clone never shares it.
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        internal ImmutableDictionary<string, bool> bools = ImmutableDictionary<string, bool>.Empty;
        public void SetBool(string name, bool value) => bools = bools.SetItem(name, value);
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
    }

    public class Animation : Behaviour
    {
        internal ImmutableDictionary<string, float> times = ImmutableDictionary<string, float>.Empty;
        public bool isPlaying => false;
        public AnimationState this[string name] => new AnimationState(this, name);
    }

    public class AnimationState
    {
        readonly Animation owner;
        readonly string name;
        internal AnimationState(Animation owner, string name) { this.owner = owner; this.name = name; }

        public float normalizedTime
        {
            get => owner.times.TryGetValue(name, out float t) ? t : 0;
            set => owner.times = owner.times.SetItem(name, value);
        }
    }
}

namespace UnityEngine.StandIn
{
    public static partial class Engine
    {
        // The names of an Animator's bool parameters that are true, for the host's screen.
        public static IEnumerable<string> TrueBools(Animator a) => a.bools.Where(p => p.Value).Select(p => p.Key).OrderBy(k => k);
    }
}
