/*
 * Shows a reward popup with the item's sprite and a "name x count" label. LoadRewardTipsCallback
 * holds the item ID and count until ViewMgr has loaded the view, then passes them to ShowReward.
 * The close button hides the view through ViewMgr.
 */
using UnityEngine.UI;
using UnityEngine;

public class Canvas_RewardTips : BaseUI
{
    public Text text_Tips;
    public Image image_Reward;
    public Button button_Close;

    private static Canvas_RewardTips instance;
    public static Canvas_RewardTips Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        if (button_Close != null)
        {
            button_Close.onClick.AddListener(OnClickClose);
        }
    }




    public void ShowReward(int itemID, int count)
    {
        string spriteName = MonoBehaviourSingleton<GameLogic>.Instance.GetItemImageNameByID(itemID);
        if (image_Reward != null)
        {
            image_Reward.sprite = ResourceManager.Load<Sprite>(ResourceType.ItemSprite, spriteName);
        }
        if (text_Tips != null)
        {
            // The label is the sprite name with "Item_" removed. For example, a sprite name of
            // "Item_Gem" with count 3 gives "Gem x 3".
            text_Tips.text = spriteName.Replace("Item_", string.Empty) + " x " + count;
        }
    }

    private void OnClickClose()
    {
        ViewMgr.Instance.HideView(ObjectName._Canvas_RewardTips);
    }

    public class LoadRewardTipsCallback : ViewMgr.IShowViewListener
    {

        private int itemID;
        private int count;
        /// <summary>
        /// Stores the reward until ViewMgr reports that the view has loaded.
        /// </summary>
        public LoadRewardTipsCallback(int itemID, int count)
        {
            this.itemID = itemID;
            this.count = count;
        }


        public void Failure() { }
        public void Succeed(BaseUI view)
        {
            // Assumes the loaded view is a Canvas_RewardTips, then fills it with the stored
            // reward.
            Canvas_RewardTips temp = view as Canvas_RewardTips;
            temp.ShowReward(itemID, count);
        }
    }
}
