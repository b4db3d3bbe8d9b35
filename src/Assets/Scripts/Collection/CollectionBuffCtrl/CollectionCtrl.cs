/*
 * Fills one collection panel from a CollectionInfo. Init stores the info, asks GameLogic for the
 * collection's current level, shows the name, lights that many star images and hands each item
 * slot its item info and the level. The level-up button is wired once in Awake and opens the
 * upgrade dialog for the stored collection ID, so Init must run before the button is clicked.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>收藏品界面展示</summary>
public class CollectionCtrl : MonoBehaviour
{
    /// <summary>砖块名称
    /// </summary>
    public Text text_Name;

    /// <summary>升级按钮
    /// </summary>
    public Button button_LevelUp;

    /// <summary>图片星级(5个)
    /// </summary>
    public List<Image> imageList_Star;

    /// <summary>三块砖
    /// </summary>
    public List<CollectionItemCtrl> itemCtrlList;


    /// <summary>当前收藏信息
    /// </summary>
    private CollectionInfo mInfo;

    public CollectionCtrl()
    {
    }

    private void Awake()
    {
        if (button_LevelUp != null)
        {
            button_LevelUp.onClick.AddListener(OnLevelUp);
        }
    }

    /// <summary>
    /// 传入CollectionInfo
    /// </summary>
    /// <param name="info"></param>
    public void Init(CollectionInfo info)
    {
        if (info == null)
        {
            Debug.LogError("CollectionInfo is null");
            return;
        }

        mInfo = info;

        var level = MonoBehaviourSingleton<GameLogic>.Instance.GetCollectionLevelByID(info.collectionID);

        if (text_Name != null)
        {
            text_Name.text = info.collectionName; //砖块的名称
        }

        // Stars below the level are shown and the rest are hidden; with level 3 and five images,
        // indexes 0 to 2 are enabled.
        for (int i = 0; i < imageList_Star.Count; i++)
        {
            //有星星，显示
            if (i < level)
            {
                imageList_Star[i].enabled = true;
            }
            //没有星星，隐藏
            else
            {
                imageList_Star[i].enabled = false;
            }
        }

        for (int i = 0; i < itemCtrlList.Count; i++)
        {
            // Slots beyond the item ID list, or whose item info comes back null, are left
            // untouched and keep whatever they showed before.
            if (i < info.collectionItemIDList.Count)
            {
                CollectionItemInfo itemInfo = MonoBehaviourSingleton<GameLogic>.Instance.GetCollectionItemInfoByID(info.collectionItemIDList[i]);
                if (itemInfo != null)
                {
                    itemCtrlList[i].Init(info.collectionID, itemInfo, level);
                }
            }
        }
    }

    /// <summary>
    /// 打开砖块升级对话框
    /// </summary>
    private void OnLevelUp()
    {
        Canvas_Collection.Instance.ShowCollectionBuffLevelUp(mInfo.collectionID);
    }
}
