/*
 * Shows an item icon on a panel: Awake stores the instance and caches the child Image,
 * ChangeSprite plays a sound and picks the sprite, and DestroyTime hides the panel.
 */
using UnityEngine.UI;
using UnityEngine;

public class Canvas_GetDaoJu : BaseUI
{
    private static Canvas_GetDaoJu mInstance;

    private Image _daoju;
    private int count;
    public static Canvas_GetDaoJu Instance
    {
        get
        {
            return mInstance;
        }
    }
    private void Awake()
    {
        mInstance = this;
        _daoju = CachedTransform.FindChild("daoju").GetComponent<Image>();
    }

    public void DestroyTime()
    {
        ViewMgr.Instance.HideView(ObjectName._canvas_GetDaoJu);
    }
    public void ChangeSprite(int type)
    {
        // Type 3 gives index 2, and a type of 1 or less gives index 0.
        count = type - 1;
        if (count <= 0)
        {
            count = 0;
        }
        AudioManager.Instance.PlayAudio(22, CachedTransform.position, 0.5f);
        _daoju.sprite = InitResources.Instance.AnimSprites[count];
    }


}
