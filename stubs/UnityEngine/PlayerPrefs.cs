// Stand-in for UnityEngine's PlayerPrefs: kept in memory, written to PersistentDataPath/prefs.txt on every change.
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine.StandIn;

namespace UnityEngine
{
    /// <summary>
    /// Holds preferences in a dictionary loaded from prefs.txt under Engine.PersistentDataPath and
    /// reloaded when that path changes. Unity writes changes to disk only on Save or at quit. Here,
    /// each set and each successful delete rewrites the whole file at once, through a temporary
    /// file.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string path;

        static Dictionary<string, object> Values
        {
            get
            {
                string p = Path.Combine(Engine.PersistentDataPath, "prefs.txt");
                if (values == null || path != p) { values = ReadFile(p); path = p; }
                return values;
            }
        }

        public static int GetInt(string key) => Values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static string GetString(string key) => Values.TryGetValue(key, out object v) && v is string s ? s : "";
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void SetInt(string key, int value) { Values[key] = value; Save(); }
        public static void SetString(string key, string value) { Values[key] = value ?? ""; Save(); }
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
        public static void Save() { var v = Values; WriteFile(path, v); }

        // File format, one value a line: key<TAB>int|string<TAB>value, with \ tab and newlines escaped.
        internal static Dictionary<string, object> ReadFile(string file)
        {
            var d = new Dictionary<string, object>();
            if (!File.Exists(file)) return d;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] p = line.Split('\t');
                if (p.Length != 3) continue;
                string v = Unescape(p[2]);
                d[Unescape(p[0])] = p[1] == "int" ? int.Parse(v) : v;
            }
            return d;
        }

        internal static void WriteFile(string file, Dictionary<string, object> d)
        {
            var sb = new StringBuilder();
            foreach (var kv in d)
                sb.Append(Escape(kv.Key)).Append(kv.Value is int ? "\tint\t" : "\tstring\t").Append(Escape(kv.Value.ToString())).Append('\n');
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file + ".tmp", sb.ToString());
            File.Move(file + ".tmp", file, true);
        }

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }
    }
}
