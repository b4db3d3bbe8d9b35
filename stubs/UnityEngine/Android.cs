// Stand-in for UnityEngine's AndroidJavaClass/AndroidJavaObject: the game's activity calls, answered by a pretend device.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        // Values shared with other apps, kept in PersistentDataPath/shared.txt (written on each change).
        static Dictionary<string, object> shared;
        static string sharedPath;

        static Dictionary<string, object> Shared
        {
            get
            {
                string p = Path.Combine(Engine.PersistentDataPath, "shared.txt");
                if (shared == null || sharedPath != p) { shared = PlayerPrefs.ReadFile(p); sharedPath = p; }
                return shared;
            }
        }

        internal static void SetShared(string key, object value)
        {
            var d = Shared;
            d[key] = value is int ? value : value?.ToString() ?? "";
            PlayerPrefs.WriteFile(sharedPath, d);
        }

        internal AndroidJavaObject() { }

        public void Call(string methodName, params object[] args) => Call<object>(methodName, args);

        public T Call<T>(string methodName, params object[] args)
        {
            args ??= new object[0];
            object key = args.Length > 0 ? args[0] : null;
            switch (methodName)
            {
                case "SetShareValue":
                    SetShared(key.ToString(), args[1]);
                    return Default<T>();
                case "GetShareValue":
                    return To<T>(key != null && Shared.TryGetValue(key.ToString(), out object v) ? v : args.Length > 1 ? args[1] : null);
                case "IsShareValueExist":
                    return To<T>(key != null && Shared.ContainsKey(key.ToString()));
                case "GetLaunchParam":
                    return To<T>(Engine.LaunchParam);
                case "CheckPackage":
                    return To<T>(false);
            }
            // Unknown methods are only logged here; Unity would call into Java and throw if the
            // method did not exist.
            Engine.Log("device: " + string.Join(" ", args.Prepend(methodName)));
            return Default<T>();
        }

        static T Default<T>() => typeof(T) == typeof(string) ? (T)(object)"" : default;

        static T To<T>(object v)
        {
            try { return v == null ? Default<T>() : (T)Convert.ChangeType(v, typeof(T), CultureInfo.InvariantCulture); }
            catch (Exception) { return Default<T>(); }
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }

        /// <summary>
        /// The field name is ignored and a new AndroidJavaObject comes back, unlike Unity, which
        /// reads the named static Java field.
        /// </summary>
        public T GetStatic<T>(string fieldName) => new AndroidJavaObject() is T t ? t : default;
    }
}
