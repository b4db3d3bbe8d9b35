// Stand-in for UnityEngine's Random (plain replacement; Engine.Seed reseeds it).
namespace UnityEngine
{
    public static class Random
    {
        /// <summary>
        /// A seed gives System.Random's sequence, not the one Unity's generator gives for it.
        /// </summary>
        internal static System.Random rng = new System.Random();

        // max exclusive; equal bounds give min; min > max gives a value in (max, min].
        public static int Range(int min, int max)
        {
            if (min <= max) return min == max ? min : rng.Next(min, max);
            return max + 1 + rng.Next(min - max);
        }

        // max inclusive; works with the bounds in either order.
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
    }
}
