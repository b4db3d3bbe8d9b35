/*
 * Drives the collection screen: a scroll view of collection entries plus two popups, one
 * confirming the sale of a collection item and one showing and applying a collection buff
 * level-up. Start gives the scroll view a per-row callback and the entry count, and later enables
 * re-populate the rows already built. Each popup stores the ID it was opened for in a field, and
 * its confirm button acts on that stored ID through GameLogic. Hiding a popup resets its ID to -1.
 * Opening the screen sets the global game state to Collection, and closing it returns the state to
 * GameUI.
 */
using UnityEngine;
using UnityEngine.UI;


public class Canvas_Collection : BaseUI
{
    /// <summary>
    /// Assigned in Awake, so Instance is null until a Canvas_Collection has woken.
    /// </summary>
    static Canvas_Collection instance;
    public static Canvas_Collection Instance
    {
        get
        {
            return instance;
        }
    }

    public GameObject go_SellCollectionItem;
    public GameObject go_CollectionBuffLevelUp;
    public Button button_Sell;
    public Button button_CloseSell;
    public Button button_LevelUp;
    public Button button_CloseLevelUp;
    public Text text_BuffDes;
    public Button button_Close;
    public Image image_Sell;

    public NBScrollView nbScrollView;

    /// <summary>
    /// Stays true until Start has initialized the scroll view. Unity calls OnEnable before Start,
    /// so the first OnEnable must not refresh rows that do not exist yet.
    /// </summary>
    private bool isFirst=true;
    /// <summary>
    /// ID of the item shown in the sell popup, -1 while the popup is closed.
    /// </summary>
    private int mSellCollectionItemID = -1;
    /// <summary>
    /// ID of the collection shown in the level-up popup, -1 while the popup is closed.
    /// </summary>
    private int mCollectionBuffLevelUpID = -1;

    void Awake()
    {
        instance = this;
        // Listeners are attached per group only when every button of that group is assigned; a
        // group with any missing button gets no listeners at all.
        if (button_Close != null && button_CloseSell != null && button_Sell != null)
        {
            button_Close.onClick.AddListener(OnClickClose);
            button_CloseSell.onClick.AddListener(OnClickCloseSell);
            button_Sell.onClick.AddListener(OnClickSell);
        }
        if (button_CloseLevelUp != null && button_LevelUp != null)
        {
            button_CloseLevelUp.onClick.AddListener(OnClickCloseLevelUp);
            button_LevelUp.onClick.AddListener(OnClickCollectionBuffLevelUp);
        }

        // Both popups start hidden, which also sets both stored IDs to -1.
        HideSellCollectionItem();
        HideCollectionBuffLevelUp();
    }
    void OnEnable()
    {
        StaticData.currentGameState = StaticData.GameState.Collection;
        if (isFirst)
        {
            return;
        }

        RefreshAllItem();
        HideSellCollectionItem();
        HideCollectionBuffLevelUp();
    }
    void Start()
    {
        // Rows are built on demand through onInitializeItem, and the row count equals the number
        // of configured collections.
        nbScrollView.onInitializeItem = new NBScrollView.OnInitializeItem(this.onInitializeItem);
        nbScrollView.Init(SettingsManager.CollectionInfoDic.Count);
        isFirst = false;
    }
    void OnClickClose()
    {
        ViewMgr.Instance.HideView(ObjectName._Canvas_Collection);
        StaticData.currentGameState = StaticData.GameState.GameUI;

    }
    void OnClickCloseSell()
    {
        HideSellCollectionItem();
    }
    void OnClickCloseLevelUp()
    {
        HideCollectionBuffLevelUp();
    }
    void OnClickCollectionBuffLevelUp()
    {
        // Must run before the hide, because hiding resets mCollectionBuffLevelUpID to -1.
        CollectionBuffLevelUp();
        HideCollectionBuffLevelUp();
    }
    void OnClickSell()
    {
        // Acts on the ID stored when the popup opened. The logging runs before
        // HideSellCollectionItem because hiding resets that ID to -1.
        MonoBehaviourSingleton<GameLogic>.Instance.SellCollectionItem(mSellCollectionItemID);
        GoogleAnalyticsV4.instance.LogEvent("sell", "clickSell", "collectionItem" + mSellCollectionItemID, 0);
        HideSellCollectionItem();
    }
    void onInitializeItem(GameObject go, int dataIndex)
    {
        CollectionCtrl Comp = go.GetComponent<CollectionCtrl>();
        if (Comp != null)
        {
            // Scroll view indices start at 0 while collection IDs start at 1, so row 0 shows
            // collection 1.
            Comp.Init(MonoBehaviourSingleton<GameLogic>.Instance.GetCollectionInfoByID(dataIndex + 1));
        }
    }
    public void RefreshAllItem()
    {
        // Only rows the scroll view has already created are re-initialized, each from current
        // GameLogic data.
        foreach (var item in nbScrollView.ListItem)
        {
            CollectionCtrl Comp = item.gameObject.GetComponent<CollectionCtrl>();
            if (Comp != null)
            {
                Comp.Init(MonoBehaviourSingleton<GameLogic>.Instance.GetCollectionInfoByID(item.Index + 1));
            }
        }
    }
	/// <summary>
	/// Only remembers the ID and opens the confirmation popup with the item's sprite from UI/Item/;
	/// the actual sale happens in OnClickSell. Does nothing if the popup object is not assigned.
	/// </summary>
	public  void SellCollectionItem(int collectionItemID)
    {
        if (go_SellCollectionItem != null)
        {
            mSellCollectionItemID = collectionItemID;
            CollectionItemInfo info = MonoBehaviourSingleton<GameLogic>.Instance.GetCollectionItemInfoByID(collectionItemID);
            if (image_Sell != null)
            {
                image_Sell.sprite = Resources.Load<Sprite>("UI/Item/" + info.imageName);

            }
            go_SellCollectionItem.SetActive(true);
        }
    }
    public void ShowCollectionBuffLevelUp(int collectionID)
    {
        if (go_CollectionBuffLevelUp != null)
        {
            mCollectionBuffLevelUpID = collectionID;
            CollectionInfo info = MonoBehaviourSingleton<GameLogic>.Instance.GetCollectionInfoByID(collectionID);
            if (info != null && text_BuffDes != null)
            {
                text_BuffDes.text = info.buffDescription;
            }

            if (button_LevelUp)
            {
                // The level-up button is enabled only when GameLogic reports the collection can
                // level up. Otherwise the popup still opens, showing just the description.
                if (MonoBehaviourSingleton<GameLogic>.Instance.CheckCollectionLevelUp(collectionID))
                {
                    button_LevelUp.interactable = true;
                }
                else
                {
                    button_LevelUp.interactable = false;
                }
            }
			//Google Analytics V4
			GoogleAnalyticsV4.instance.LogEvent("buttons", "mainmenu", "collection" + collectionID.ToString("00"), 0);
			
            
            go_CollectionBuffLevelUp.SetActive(true);
        }
    }

    public void CollectionBuffLevelUp()
    {
        // The event is logged only when GameLogic reports that the level-up succeeded. The ID is
        // padded to two digits, so ID 5 logs upCollection05.
        if (MonoBehaviourSingleton<GameLogic>.Instance.CollectionLevelUp(mCollectionBuffLevelUpID)) {
            
            //Google Analytics V4
			GoogleAnalyticsV4.instance.LogEvent("buttons", "mainmenu", "upCollection" + mCollectionBuffLevelUpID.ToString("00"), 0);
        }
    }
    void HideSellCollectionItem()
    {
        if (go_SellCollectionItem != null)
        {
            go_SellCollectionItem.SetActive(false);
        }
        mSellCollectionItemID = -1;
    }
    void HideCollectionBuffLevelUp()
    {
        if (go_CollectionBuffLevelUp != null)
        {
            go_CollectionBuffLevelUp.SetActive(false);
        }
        mCollectionBuffLevelUpID = -1;
    }

}
