// Stand-in host API, device part: save folder, launch parameter, random seed, assets folder, values shared by other apps.
using System;
using System.IO;

namespace UnityEngine.StandIn
{
    public static partial class Engine
    {
        public static string PersistentDataPath = Path.Combine(AppContext.BaseDirectory, "PersistentData");
        public static string LaunchParam = "";
        public static string AssetsPath = Path.Combine(AppContext.BaseDirectory, "Assets");
        public static void Seed(int seed) => UnityEngine.Random.rng = new System.Random(seed);
        public static void Share(string key, string value) => AndroidJavaObject.SetShared(key, value);
    }
}
