// Stand-in for UnityEngine.Events' UnityAction and UnityEvent: persistent calls (from prefabs) run first, then runtime listeners.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        internal List<PersistentCall> persistentCalls = new List<PersistentCall>();
        List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveAllListeners() => listeners.Clear();

        public void Invoke()
        {
            foreach (var c in persistentCalls.ToArray()) c.Run();
            foreach (var l in listeners.ToArray()) l();
        }

        // A copy for a cloned object: persistent calls with remapped targets, no runtime listeners.
        internal UnityEvent Clone(Func<Object, Object> remap)
        {
            var e = new UnityEvent();
            foreach (var c in persistentCalls) e.persistentCalls.Add(new PersistentCall { target = remap(c.target), method = c.method, arg = c.arg });
            return e;
        }
    }

    // A call set up in a prefab: method (any access, inherited) on target, with no argument or arg converted to the parameter type.
    internal class PersistentCall
    {
        public Object target;
        public string method;
        public string arg;

        public void Run()
        {
            if (target == null) return;
            int n = arg == null ? 0 : 1;
            MethodInfo m = null;
            for (Type t = target.GetType(); m == null && t != null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == n);
            if (m == null) throw new MissingMethodException(target.GetType().Name, method);
            Type p = n == 0 ? null : m.GetParameters()[0].ParameterType;
            object[] args = n == 0 ? null : new[] { p.IsEnum ? Enum.Parse(p, arg) : Convert.ChangeType(arg, p, CultureInfo.InvariantCulture) };
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }
    }
}
