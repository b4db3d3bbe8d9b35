// Stand-in for UnityEngine's ParticleSystem and SpriteRenderer: nothing is drawn.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        /// <summary>
        /// Plays nothing here; Unity's Play starts the particle system.
        /// </summary>
        public void Play() { }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }
}
