// Stand-in for UnityEngine.Object (plain replacement; Unity itself does not run here): null rules, Instantiate, Destroy, finds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public class Object
    {
        internal string objName = "";
        internal bool destroyed;

        public string name
        {
            get => this is Component c ? c.go?.objName : objName;
            set { if (this is Component c) c.go.objName = value; else objName = value; }
        }

        static bool IsNull(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);

        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null);
        public static Object Instantiate(Object original) => Clone(original, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
            Clone(original, t => { t.position = position; t.rotation = rotation; });

        public static void Destroy(Object obj) { if (!IsNull(obj)) Engine.toDestroy.Add(obj); }
        public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);
        public static void DestroyObject(Object obj, float t) { if (!IsNull(obj)) Engine.delayed.Add((obj, Engine.time + t)); }

        public static Object[] FindObjectsOfType(Type type) => Engine.Found(type).ToArray();
        public static T[] FindObjectsOfType<T>() where T : Object => Engine.Found(typeof(T)).Cast<T>().ToArray();

        // Deep copy into the scene; Awake/OnEnable run before it returns.
        static Object Clone(Object original, Action<Transform> place)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.go;
            if (src == null) return (Object)original.MemberwiseClone();
            var map = new Dictionary<Object, Object>();
            GameObject root = CloneTree(src, null, map);
            root.objName = src.objName + "(Clone)";
            place?.Invoke(root.transform);
            Func<Object, Object> remap = o => o is not null && map.TryGetValue(o, out Object m) ? m : o;
            foreach (var kv in map)
                if (kv.Key is Component c && !(c is Transform)) CopyFields(c, (Component)kv.Value, remap);
            if (!Engine.building) Engine.Wake(Engine.Scripts(Engine.Subtree(root)));
            return map[original];
        }

        static GameObject CloneTree(GameObject s, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(s.objName) { tag = s.tag, active = s.active };
            Transform t = g.transform, st = s.transform;
            map[s] = g;
            map[st] = t;
            t.localPosition = st.localPosition;
            t.localEulerAngles = st.localEulerAngles;
            t.localScale = st.localScale;
            if (parent != null) { t.parentT = parent; parent.children.Add(t); }
            foreach (Component c in s.components)
                if (!(c is Transform)) map[c] = g.Attach(c.GetType());
            foreach (Transform ch in st.children) CloneTree(ch.go, t, map);
            return g;
        }

        // Engine components copy all their fields, scripts their public fields.
        static void CopyFields(Component s, Component d, Func<Object, Object> remap)
        {
            bool engine = s.GetType().Assembly == typeof(Object).Assembly;
            if (s is Behaviour b) ((Behaviour)d).on = b.on;
            // Only public script fields are copied here, so a private field marked
            // [SerializeField] keeps its default in the clone, and a public field marked
            // [NonSerialized] is copied; Unity does the reverse for both.
            for (Type t = s.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(Engine.AnyInstance | System.Reflection.BindingFlags.DeclaredOnly))
                    if (engine || f.IsPublic) f.SetValue(d, CopyValue(f.GetValue(s), remap));
        }

        static object CopyValue(object v, Func<Object, Object> remap)
        {
            switch (v)
            {
                case Object o: return remap(o);
                case UnityEvent e: return e.Clone(remap);
                case Array a when a.Rank == 1:
                    var na = (Array)a.Clone();
                    for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), remap), i);
                    return na;
                case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (object x in l) nl.Add(CopyValue(x, remap));
                    return nl;
                // Any other value, including an instance of a serializable class, is shared with
                // the original here, while Unity gives the clone its own copy of such an instance.
                default: return v;
            }
        }
    }
}
