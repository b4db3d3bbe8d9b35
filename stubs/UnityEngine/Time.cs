// Stand-in for UnityEngine's Time: the host's fixed frame (Engine.FrameTime) scaled by timeScale.
using UnityEngine.StandIn;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Every frame has the same length here, whereas Unity's deltaTime follows the real frame.
        /// </summary>
        public static float deltaTime => Engine.FrameTime * timeScale;
        public static float timeSinceLevelLoad => (float)Engine.time;
    }
}
