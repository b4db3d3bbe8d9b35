/*
 * Shows one collection item's sprite and a have/need count for the next level. It lets the player
 * sell the item through the collection canvas when at least one is owned.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>单个砖块的Buff显示
/// </summary>
public class CollectionItemCtrl : MonoBehaviour
{
    public Image image_Collection;

    public Text text_Collection;

    public Button btn_Sell;

    private CollectionItemInfo mInfo;

    public CollectionItemCtrl()
    {
    }

    private void Start()
    {
    }

    /// <summary>初始化
    /// </summary>
    /// <param name="info"></param>
    public void Init(int collectionID, CollectionItemInfo info, int starLevel)
    {
        // If any of the three UI references is unassigned, nothing is set, not even mInfo.
        if (image_Collection != null && text_Collection != null && btn_Sell != null)
        {
            mInfo = info;

            image_Collection.sprite = Resources.Load<Sprite>("UI/Item/" + info.imageName);

            var currentcount = MonoBehaviourSingleton<GameLogic>.Instance.GetCollectionItemCountByID(info.itemID);

            var needcount = MonoBehaviourSingleton<GameLogic>.Instance.GetLevelUpNeedCollectionItemCountByID(collectionID, info.itemID, starLevel);

            // 显示收集的数量
            text_Collection.text = currentcount + "/" + needcount;

            // Clearing the listeners first keeps repeated Init calls from stacking several sell
            // handlers on one button.
            btn_Sell.onClick.RemoveAllListeners();
            btn_Sell.onClick.AddListener(new UnityEngine.Events.UnityAction(OnSell));
        }
    }

    private void OnSell()
    {
        // The count is read again at click time because it may have changed since Init drew the
        // label.
        int alreadyHave = MonoBehaviourSingleton<GameLogic>.Instance.GetCollectionItemCountByID(mInfo.itemID);

        if (alreadyHave <= 0)
        {
            return;
        }

        if (Canvas_Collection.Instance != null)
        {
            Canvas_Collection.Instance.SellCollectionItem(mInfo.itemID);
        }
    }

    private void Update()
    {
    }
}
