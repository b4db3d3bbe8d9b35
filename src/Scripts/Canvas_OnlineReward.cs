/*
 * Shows the online reward popup. ShowReward both displays and grants a reward: each tier picks an
 * icon and a label and adds the matching item. Tiers 1 and 2 add two push or wall items to
 * StaticData and refresh the game UI counter. Tiers 3 to 7 add coins or magic coins through
 * CalculateTotalCoin. Tier 8 adds one turntable and saves it. The close button hides this view
 * through ViewMgr.
 */
using UnityEngine;
using UnityEngine.UI;


public class Canvas_OnlineReward : BaseUI {

    /// <summary>
    /// Assigned in the inspector; Awake skips wiring the close handler if the button is unassigned.
    /// </summary>
    public Button button_Close;
    public Image image_RewardItem;
    public Text text_RewardNum;


    static Canvas_OnlineReward instance;
    public static Canvas_OnlineReward Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
        if (button_Close != null)
        {
            button_Close.onClick.AddListener(OnClickClose);
        }
    }

    void OnClickClose()
    {
        ViewMgr.Instance.HideView(ObjectName._Canvas_OnlineReward);
    }

    /// <summary>
    /// Returns before granting anything if either display field is unassigned. A type matching no
    /// branch grants nothing and only resizes the current sprite.
    /// </summary>
    public void ShowReward(OnlineRewardType type)
    {
        if (image_RewardItem == null || text_RewardNum == null)
        {
            return;
        }
        if (type == OnlineRewardType.Level1)
        {
            image_RewardItem.sprite = Resources.Load<Sprite>("UI/Item/Item_Push");
            // Adds two push items in memory, then refreshes the game UI counter with argument 2.
            StaticData.movePanelCount+=2;
            Canvas_GameUI.Instance.showDaoJuCount(2);
            string str = string.Format("Get [{0}]  x {1}", "Push", "2");
            text_RewardNum.text = str;
        }
        else if (type == OnlineRewardType.Level2)
        {
            image_RewardItem.sprite = Resources.Load<Sprite>("UI/Item/Item_Wall");
            StaticData.boardCount+=2;
            Canvas_GameUI.Instance.showDaoJuCount(1);
            string str = string.Format("Get [{0}]  x {1}", "Wall", "2");
            text_RewardNum.text = str;
        }
        else if (type == OnlineRewardType.Level3)
        {
            image_RewardItem.sprite = Resources.Load<Sprite>("UI/Item/Item_Coin");
            // Type 0 grants ordinary coins; each label repeats the amount granted in its branch.
            CalculateTotalCoin.addMagicOrCoin(0, 50);
            string str = string.Format("Get [{0}]  x {1}", "Coin", "50");
            text_RewardNum.text = str;
        }
        else if (type == OnlineRewardType.Level4)
        {
            image_RewardItem.sprite = Resources.Load<Sprite>("UI/Item/Item_Coin");
            CalculateTotalCoin.addMagicOrCoin(0, 100);
            string str = string.Format("Get [{0}]  x {1}", "Coin", "100");
            text_RewardNum.text = str;
        }
        else if (type == OnlineRewardType.Level5)
        {
            image_RewardItem.sprite = Resources.Load<Sprite>("UI/Item/Item_Coin");
            CalculateTotalCoin.addMagicOrCoin(0,200);
            string str = string.Format("Get [{0}]  x {1}", "Coin", "200");
            text_RewardNum.text = str;
        }
        else if (type == OnlineRewardType.Level6)
        {
            image_RewardItem.sprite = Resources.Load<Sprite>("UI/Item/Item_Coin");
            CalculateTotalCoin.addMagicOrCoin(0, 300);
			string str = string.Format("Get [{0}]  x {1}", "Coin", "300");
            text_RewardNum.text = str;
        }
        else if (type == OnlineRewardType.Level7)
        {
            image_RewardItem.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            CalculateTotalCoin.addMagicOrCoin(1, 200);
            string str = string.Format("Get [{0}]  x {1}", "MagicCoin", "200");
            text_RewardNum.text = str;
        }else if(type == OnlineRewardType.Level8){
        	image_RewardItem.sprite = Resources.Load<Sprite>("UI/Item/Item_Turntable");
        	StaticData.turntableCount++;
        	// Only the turntable count is written to save data in this method; the push and wall
        	// counts above change in memory only.
        	SaveData.Instance._saveData_one("turntableCount", StaticData.turntableCount);
           	Canvas_GameUI.Instance.showDaoJuCount(1);
            string str = string.Format("Get [{0}]  x {1}", "Turntable", "1");
            text_RewardNum.text = str;
        }

        // Resizes the image to the loaded sprite's pixel size, so each icon shows at its own
        // dimensions.
        image_RewardItem.SetNativeSize();
    }
}
