// Stand-in for UnityEngine's WaitForSeconds (scaled time) and WaitForSecondsRealtime (unscaled); the coroutine runner reads seconds.
namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// A plain holder here; Unity's derives from CustomYieldInstruction.
    /// </summary>
    public class WaitForSecondsRealtime
    {
        internal float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }
}
