// Stand-in for UnityEngine's Resources: files under Engine.AssetsPath/Resources; prefabs are read from <path>.prefab, XML:
// <GameObject name= tag= active= pos="x,y,z" scale= rot=> holds <C type="Component" member="value" .../> and child GameObjects;
// values: number, bool, string, enum name, "x,y,z", "r,g,b,a", #path (in this prefab, "." = root), @Name (prefab "Prefab/Name"),
// asset name (Sprite/Texture/AudioClip/PhysicMaterial), ';'-separated lists (*N: N assets "0".."N-1"), onClick "#path Type.Method [ARG];...".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using UnityEngine.Events;
using UnityEngine.StandIn;

namespace UnityEngine
{
    /// <summary>
    /// Serves Load by type from Engine.AssetsPath/Resources and caches each result under its path
    /// and type. Text assets come from the first extension that exists. GameObjects are built from
    /// prefab XML, and their member values are applied by reflection only after the whole tree
    /// exists, so that # and @ references can resolve.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type type)
        {
            if (cache.TryGetValue((path, type), out Object o)) return o;
            string file = Path.Combine(Engine.AssetsPath, "Resources", path);
            if (type == typeof(TextAsset))
            {
                string f = new[] { ".xml", ".txt", ".csv", ".bytes" }.Select(e => file + e).FirstOrDefault(File.Exists);
                o = f == null ? null : new TextAsset(File.ReadAllText(f)) { name = Path.GetFileName(path) };
            }
            else if (type == typeof(GameObject)) return File.Exists(file + ".prefab") ? LoadPrefab(path, file + ".prefab") : null;
            else if (IsAsset(type)) o = Asset(type, Path.GetFileName(path));
            if (o != null) cache[(path, type)] = o;
            return o;
        }

        /// <summary>
        /// The body is empty here and the method returns nothing, whereas Unity's
        /// UnloadUnusedAssets frees unreferenced assets and returns an AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets() { }

        static bool IsAsset(Type t) => t == typeof(Sprite) || t == typeof(Texture) || t == typeof(AudioClip) || t == typeof(PhysicMaterial);

        static Object Asset(Type t, string name)
        {
            var o = (Object)Activator.CreateInstance(t);
            o.name = name;
            return o;
        }

        // ---- prefabs ----

        static GameObject LoadPrefab(string path, string file)
        {
            var sets = new List<(object, XElement)>();
            GameObject root = Build(XElement.Load(file), null, sets);
            cache[(path, typeof(GameObject))] = root;
            foreach (var (target, e) in sets)
                foreach (XAttribute a in e.Attributes())
                    if (a.Name != "type")
                        try { Set(target, a.Name.LocalName, a.Value, root, file); }
                        catch (Exception x) { Engine.Log("prefab " + file + ": " + a.Name + ": " + x.Message); }
            return root;
        }

        static GameObject Build(XElement e, Transform parent, List<(object, XElement)> sets)
        {
            var g = new GameObject((string)e.Attribute("name"), false) { tag = (string)e.Attribute("tag") ?? "Untagged" };
            g.active = (string)e.Attribute("active") != "false";
            Transform t = g.transform;
            if (e.Attribute("pos") != null) t.localPosition = (Vector3)Parse(typeof(Vector3), (string)e.Attribute("pos"), null);
            if (e.Attribute("scale") != null) t.localScale = (Vector3)Parse(typeof(Vector3), (string)e.Attribute("scale"), null);
            if (e.Attribute("rot") != null) t.localEulerAngles = (Vector3)Parse(typeof(Vector3), (string)e.Attribute("rot"), null);
            if (parent != null) { t.parentT = parent; parent.children.Add(t); }
            foreach (XElement c in e.Elements())
            {
                if (c.Name == "GameObject") { Build(c, t, sets); continue; }
                Type type = FindType((string)c.Attribute("type"));
                if (type == null) Engine.Log("prefab " + g.objName + ": unknown component " + (string)c.Attribute("type"));
                else sets.Add((type == typeof(Transform) ? t : g.Attach(type), c));
            }
            return g;
        }

        // A component type by simple name, in UnityEngine (+UI) or in the game's scripts.
        static Type FindType(string name)
        {
            if (!types.TryGetValue(name, out Type t))
            {
                Assembly scripts = null;
                try { scripts = Assembly.Load("Assembly-CSharp"); } catch (IOException) { }
                types[name] = t = new[] { typeof(Object).Assembly, scripts }.Where(a => a != null).SelectMany(a => a.GetTypes())
                    .FirstOrDefault(x => x.Name == name && !x.IsNested && typeof(Component).IsAssignableFrom(x));
            }
            return t;
        }

        static void Set(object target, string name, string value, GameObject root, string file)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Engine.AnyInstance | BindingFlags.DeclaredOnly);
                PropertyInfo p = f == null ? t.GetProperty(name, Engine.AnyInstance | BindingFlags.DeclaredOnly) : null;
                if (f != null) { f.SetValue(target, Parse(f.FieldType, value, root)); return; }
                if (p != null && p.CanWrite) { p.SetValue(target, Parse(p.PropertyType, value, root)); return; }
            }
            Engine.Log("prefab " + file + ": no member " + target.GetType().Name + "." + name);
        }

        static object Parse(Type t, string v, GameObject root)
        {
            if (t == typeof(string)) return v;
            if (t.IsEnum) return Enum.Parse(t, v);
            float[] n = t == typeof(Vector3) || t == typeof(Color) ? v.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray() : null;
            if (t == typeof(Vector3)) return new Vector3(n[0], n[1], n[2]);
            if (t == typeof(Color)) return new Color(n[0], n[1], n[2], n[3]);
            if (t == typeof(UnityEvent)) return Event(v, root);
            bool list = t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
            if (t.IsArray || list)
            {
                Type et = list ? t.GetGenericArguments()[0] : t.GetElementType();
                var items = v == "" ? new List<object>()
                    : v.StartsWith("*") && IsAsset(et) ? Enumerable.Range(0, int.Parse(v.Substring(1))).Select(i => (object)Asset(et, i.ToString())).ToList()
                    : v.Split(';').Select(s => Parse(et, s.Trim(), root)).ToList();
                var a = Array.CreateInstance(et, items.Count);
                for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
                return list ? Activator.CreateInstance(t, a) : a;
            }
            if (!typeof(Object).IsAssignableFrom(t)) return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
            if (v == "") return null;
            if (v[0] == '#') return As(At(root, v.Substring(1)), t);
            if (IsAsset(t)) return Asset(t, v.TrimStart('@'));
            if (v[0] == '@') return As(Load<GameObject>("Prefab/" + v.Substring(1)), t);
            throw new FormatException("prefab value '" + v + "' for " + t.Name);
        }

        static GameObject At(GameObject root, string path)
        {
            Transform t = path == "." ? root.transform : root.transform.Find(path);
            if (t == null) throw new FormatException("prefab " + root.objName + ": no object #" + path);
            return t.go;
        }

        static Object As(GameObject g, Type t) =>
            g == null || t.IsInstanceOfType(g) ? g : g.components.FirstOrDefault(t.IsInstanceOfType);

        // Persistent calls "#path Type.Method [ARG]" separated by ';'.
        static UnityEvent Event(string v, GameObject root)
        {
            var e = new UnityEvent();
            foreach (string call in v.Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
            {
                string[] p = call.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                GameObject g = At(root, p[0].Substring(1));
                int dot = p[1].LastIndexOf('.');
                string type = p[1].Substring(0, dot);
                Object target = type == "GameObject" ? g : As(g, FindType(type) ?? throw new FormatException("prefab: unknown type " + type));
                e.persistentCalls.Add(new PersistentCall { target = target, method = p[1].Substring(dot + 1), arg = p.Length > 2 ? p[2] : null });
            }
            return e;
        }
    }
}
