/*
 * Gives each component type T one shared instance: the first Awake stores it, and any later copy
 * destroys its own GameObject immediately.
 */
using UnityEngine;

public class MonoBehaviourSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    protected static T _instance = null;

    public static T Instance
    {
        get { return MonoBehaviourSingleton<T>._instance; }

    }

    protected virtual void Awake()
    {
        if (MonoBehaviourSingleton<T>._instance != null)
        {
            DestroyImmediate(this.gameObject);
        }

        else
        {
            MonoBehaviourSingleton<T>._instance = this.gameObject.GetComponent<T>();
        }
    }
}
