/*
 * Singleton loader that takes the prefab from Resources/Prefab/<assetName> synchronously and
 * answers the listener before returning: Succeed with the prefab, or Failure when no GameObject is
 * found there.
 */
using UnityEngine;

// Loads the pooled object prefabs (Resources/Prefab/<name>) for MyPool.
public class ResMgr
{
    public interface ILoadListent
    {
        void Succeed(Object asset);
        void Failure();
    }

    private static ResMgr mInstance;
    public static ResMgr Instance
    {
        get
        {
            if (mInstance == null) mInstance = new ResMgr();
            return mInstance;
        }
    }

    public void LoadAssetAsync(string assetName, string assetPath, ILoadListent listener, System.Type assetType = null, bool keepInMemory = false)
    {
        GameObject asset = Resources.Load<GameObject>("Prefab/" + assetName);
        if (asset != null) listener.Succeed(asset);
        else listener.Failure();
    }
}
