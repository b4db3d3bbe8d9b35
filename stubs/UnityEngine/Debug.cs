// Stand-in for UnityEngine's Debug: every line goes through Engine.Log.
using UnityEngine.StandIn;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Engine.Log(message == null ? "Null" : message.ToString());
        public static void LogWarning(object message) => Log("Warning: " + message);
        /// <summary>
        /// Prefixes the text instead of using Unity's error log type.
        /// </summary>
        public static void LogError(object message) => Log("Error: " + message);
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
        public static void Assert(bool condition) { if (!condition) LogError("Assertion failed"); }
    }
}
