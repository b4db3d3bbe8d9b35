// Stand-in host API, core part: scene setup, the frame loop, messages, invokes, coroutines and end-of-frame destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine.StandIn
{
    public static partial class Engine
    {
        public static float FrameTime = 0.02f;
        public static bool QuitRequested;
        public static Action<string> Log = Console.WriteLine;
        public static Vector3 MousePosition;
        public static bool MouseDown;
        public static List<Touch> Touches = new List<Touch>();

        internal const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static double time, realTime;
        const double Late = 1e-3; // a due time within 1 ms of now counts as reached
        internal static bool building;
        static int frame;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static readonly List<(Object obj, double at)> delayed = new List<(Object, double)>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        class Invocation { public MonoBehaviour b; public string name; public double at; public float repeat; public int frame; public bool dead; }
        class Routine { public MonoBehaviour owner; public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public object wait; public double until; public int frame; }

        public static IEnumerable<GameObject> Roots => objects.Where(g => g.transform.parentT == null).ToList();

        public static void BeginScene() => building = true;

        public static void EndScene()
        {
            building = false;
            Wake(Scripts(objects.ToList()));
        }

        public static void Step()
        {
            frame++;
            time += FrameTime * Time.timeScale;
            realTime += FrameTime;
            var list = behaviours.ToList();
            foreach (var b in list) if (Runs(b) && !b.started) { b.started = true; Call(b, "Start"); }
            // Each step calls FixedUpdate exactly once before Update and never calls LateUpdate.
            // Unity runs FixedUpdate zero or more times per frame on a fixed timestep and calls
            // LateUpdate after Update.
            foreach (var b in list) if (Runs(b) && b.started) Call(b, "FixedUpdate");
            foreach (var b in list) if (Runs(b) && b.started) Call(b, "Update");
            RunInvokes();
            RunRoutines();
            foreach (var d in delayed.Where(d => d.at <= time + Late).ToList()) { delayed.Remove(d); toDestroy.Add(d.obj); }
            while (toDestroy.Count > 0) { Object o = toDestroy[0]; toDestroy.RemoveAt(0); DestroyNow(o); }
            MouseDown = false;
            Touches?.Clear();
        }

        // Calls a method by name (any access, inherited) on every script of an active go; string args are converted as needed.
        public static void SendMessage(GameObject go, string method, params object[] args)
        {
            if (go == null || !go.activeInHierarchy) return;
            args ??= new object[0];
            foreach (var b in Scripts(new[] { go }))
            {
                // A script with no matching method is skipped silently, unlike Unity's default
                // SendMessage, which logs an error when nothing receives the message. Unity also
                // passes at most one argument, while this version takes any number of arguments
                // and converts string arguments.
                MethodInfo m = Find(b.GetType(), method, args.Length);
                if (m == null) continue;
                var ps = m.GetParameters();
                Run(b, m, args.Select((a, i) => a is string s && ps[i].ParameterType != typeof(string)
                    ? Convert.ChangeType(s, ps[i].ParameterType, CultureInfo.InvariantCulture) : a).ToArray());
            }
        }

        // ---- object model helpers ----

        internal static IEnumerable<GameObject> Subtree(GameObject g) =>
            new[] { g }.Concat(g.transform.children.ToList().SelectMany(c => Subtree(c.go)));

        internal static List<MonoBehaviour> Scripts(IEnumerable<GameObject> gos) =>
            gos.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        internal static IEnumerable<Object> Found(Type type) =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.Prepend<Object>(g)).Where(type.IsInstanceOfType);

        static bool Active(MonoBehaviour b) => !b.destroyed && b.go != null && b.go.inScene && b.go.activeInHierarchy;
        static bool Runs(MonoBehaviour b) => b.awoken && b.on && Active(b);

        // Awake (for those never awoken) on all, then OnEnable on the enabled ones; active scene objects only.
        internal static void Wake(List<MonoBehaviour> list)
        {
            foreach (var b in list) if (!b.awoken && Active(b)) { b.awoken = true; Call(b, "Awake"); }
            foreach (var b in list) if (b.awoken && !b.live && b.on && Active(b)) { b.live = true; Call(b, "OnEnable"); }
        }

        static void Disable(MonoBehaviour b)
        {
            if (!b.live) return;
            b.live = false;
            Call(b, "OnDisable");
        }

        internal static void ActiveChanged(GameObject g, bool was)
        {
            if (!g.inScene || building || was == g.activeInHierarchy) return;
            var list = Scripts(Subtree(g));
            if (!was) { Wake(list); return; }
            foreach (var b in list) { routines.RemoveAll(r => ReferenceEquals(r.owner, b)); Disable(b); }
        }

        internal static void EnabledChanged(Behaviour x)
        {
            if (building || !(x is MonoBehaviour b) || b.go == null || !b.go.inScene) return;
            if (b.on) Wake(new List<MonoBehaviour> { b });
            else Disable(b);
        }

        internal static void DestroyNow(Object o)
        {
            if (o == null) return;
            if (o is GameObject g)
            {
                var gos = Subtree(g).ToList();
                var list = Scripts(gos);
                foreach (var b in list) Disable(b);
                foreach (var b in list) if (b.awoken) Call(b, "OnDestroy");
                g.transform.parentT?.children.Remove(g.transform);
                foreach (var x in gos)
                {
                    x.destroyed = true;
                    objects.Remove(x);
                    foreach (var c in x.components) c.destroyed = true;
                }
                behaviours.RemoveAll(b => b.destroyed);
            }
            else if (o is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour b) { Disable(b); if (b.awoken) Call(b, "OnDestroy"); behaviours.Remove(b); }
                c.go?.components.Remove(c);
                c.destroyed = true;
            }
            else if (!(o is Transform)) o.destroyed = true;
            invokes.RemoveAll(i => i.b.destroyed);
            routines.RemoveAll(r => r.owner.destroyed);
        }

        // ---- messages ----

        internal static MethodInfo Find(Type t, string name, int argCount)
        {
            if (!methods.TryGetValue((t, name, argCount), out MethodInfo m))
            {
                for (Type x = t; m == null && x != null && x != typeof(MonoBehaviour); x = x.BaseType)
                    m = x.GetMethods(AnyInstance | BindingFlags.DeclaredOnly).FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length == argCount);
                methods[(t, name, argCount)] = m;
            }
            return m;
        }

        static void Call(MonoBehaviour b, string name)
        {
            MethodInfo m = Find(b.GetType(), name, 0);
            if (m != null) Run(b, m, null);
        }

        // Like Unity, an exception in a script is logged and the frame goes on.
        static void Run(object target, MethodInfo m, object[] args)
        {
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e)
            {
                var lines = e.InnerException.ToString().Split('\n').TakeWhile(l => !l.Contains("System.Reflection.") && !l.Contains("InvokeStub_"));
                Log("exception in " + m.DeclaringType.Name + "." + m.Name + ": " + string.Join("\n", lines));
            }
        }

        // ---- invokes ----

        internal static void AddInvoke(MonoBehaviour b, string name, float delay, float repeat) =>
            invokes.Add(new Invocation { b = b, name = name, at = time + delay, repeat = repeat, frame = frame });

        internal static void CancelInvoke(MonoBehaviour b, string name)
        {
            foreach (var i in invokes) if (ReferenceEquals(i.b, b) && (name == null || i.name == name)) i.dead = true;
            invokes.RemoveAll(i => i.dead);
        }

        // Due invokes in time order, each at most once a frame and never in the frame that scheduled it.
        static void RunInvokes()
        {
            foreach (var i in invokes.Where(i => i.at <= time + Late && i.frame < frame).OrderBy(i => i.at).ToList())
            {
                if (i.dead || i.b.destroyed) continue;
                if (i.repeat < 0) i.dead = true;
                else { i.at += i.repeat; i.frame = frame; }
                MethodInfo m = Find(i.b.GetType(), i.name, 0);
                if (m == null) Log("Trying to Invoke method: " + i.b.GetType().Name + "." + i.name + " couldn't be called.");
                else Run(i.b, m, null);
            }
            invokes.RemoveAll(i => i.dead || i.b.destroyed);
        }

        // ---- coroutines ----

        internal static void StartCoroutine(MonoBehaviour b, IEnumerator e)
        {
            var r = new Routine { owner = b };
            r.stack.Push(e);
            routines.Add(r);
            if (!Advance(r)) routines.Remove(r);
        }

        // Runs r to its next wait; false when it has finished.
        static bool Advance(Routine r)
        {
            while (r.stack.Count > 0)
            {
                bool more;
                try { more = r.stack.Peek().MoveNext(); }
                catch (Exception e) { Log("exception in coroutine of " + r.owner.GetType().Name + ": " + e); return false; }
                if (!more) { r.stack.Pop(); continue; }
                object y = r.stack.Peek().Current;
                if (y is IEnumerator inner) { r.stack.Push(inner); continue; }
                r.wait = y;
                r.frame = frame;
                r.until = y is WaitForSeconds w ? time + w.seconds : y is WaitForSecondsRealtime rw ? realTime + rw.seconds : 0;
                return true;
            }
            return false;
        }

        static bool Ready(Routine r) => r.frame < frame && (r.wait is WaitForSeconds ? time + Late >= r.until
            : r.wait is WaitForSecondsRealtime ? realTime + Late >= r.until : !(r.wait is WWW w) || w.isDone);

        static void RunRoutines()
        {
            foreach (var r in routines.ToList())
            {
                if (!routines.Contains(r)) continue;
                if (!Active(r.owner)) routines.Remove(r);
                else if (Ready(r) && !Advance(r)) routines.Remove(r);
            }
        }
    }
}
