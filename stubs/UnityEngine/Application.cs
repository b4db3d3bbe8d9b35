// Stand-in for UnityEngine's Application and RuntimePlatform (a desktop player; paths come from the host's Engine).
using System.IO;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static string dataPath => Engine.AssetsPath;
        public static string streamingAssetsPath => Path.Combine(Engine.AssetsPath, "StreamingAssets");
        public static string persistentDataPath => Engine.PersistentDataPath;
        public static string loadedLevelName => "Main";
        public static void Quit() => Engine.QuitRequested = true;
    }
}
