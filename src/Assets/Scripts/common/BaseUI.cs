using UnityEngine;

// Base of the Canvas_* views shown by ViewMgr: cached transform/gameObject (filled on first use) and the view hooks.
public class BaseUI : MonoBehaviour
{
    public string viewName;
    private Transform mTransform;
    private GameObject mGameObject;

    public Transform CachedTransform
    {
        get
        {
            if (mTransform == null) mTransform = transform;
            return mTransform;
        }
    }

    public GameObject CachedGameObject
    {
        get
        {
            if (mGameObject == null) mGameObject = gameObject;
            return mGameObject;
        }
    }

    public virtual void OnInitUI() { }
    public virtual void OnShow() { }
    public virtual void OnHide() { }
    public virtual void OnDestroy() { }
}
