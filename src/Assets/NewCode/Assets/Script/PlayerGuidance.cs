/*
 * Lazy singleton: the first Instance() call, under a lock, creates a GameObject named
 * PlayerGuidance carrying this component, and later calls return it.
 */
using UnityEngine;

/// <summary>
/// Player guidance.
/// </summary>
public class PlayerGuidance : MonoBehaviour
{
		private static PlayerGuidance instance;

		private PlayerGuidance ()
		{
		}

		public static PlayerGuidance Instance ()
		{
				lock (_lock) {
						if (instance == null)
								instance = new GameObject ("PlayerGuidance").AddComponent<PlayerGuidance> ();
				}
				return instance;
		}

		private static System.Object _lock = new System.Object ();

}
