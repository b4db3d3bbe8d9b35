/*
 * Runs the prize wheel view. A roll spends one stored turntable spin and saves the new count.
 * GameLogic then picks a reward, and iTween spins the wheel to an angle inside that reward's
 * range. When the spin ends, iTween calls ShowReward to show the prize. The prize is only granted
 * when the player closes the reward panel, which also re-enables rolling. The mIsRoll flag and
 * mRewardTurntableInfo carry the reward from the roll through to the close.
 */
using System.Collections;
using UnityEngine.UI;
using UnityEngine;

public class Canvas_NewTurntable : BaseUI
{
    private static Canvas_NewTurntable mInstance;

    public Button button_Roll;
    public Button button_Close;
    public Button button_CloseReward;
    public Button button_CloseTips;
    public Transform image_Turntable;

    public GameObject go_Reward;
    public GameObject go_Tips;

    public Text text_RewardName;
    public Text text_Coin;
    public Text text_MagicCoin;
    public Text text_Turntable;
    public Image image_Reward;



    /// <summary>
    /// Holds the reward chosen by the current roll. It is set in OnClickRoll, read by ShowReward
    /// and OnClickCloseShowReward, and cleared once the reward is granted.
    /// </summary>
    private TurntableInfo mRewardTurntableInfo;
    /// <summary>
    /// True from the start of a spin until the reward panel is closed. It blocks new rolls during
    /// that whole time.
    /// </summary>
    private bool mIsRoll;
    public static Canvas_NewTurntable Instance
    {
        get
        {
            return mInstance;
        }
    }

    void Awake()
    {
        if (button_Roll != null)
        {
            button_Roll.onClick.AddListener(OnClickRoll);
        }
        if (button_Close != null)
        {
            button_Close.onClick.AddListener(OnClickClose);
        }
        if (button_CloseReward != null)
        {
            button_CloseReward.onClick.AddListener(OnClickCloseShowReward);
        }
        if (button_CloseTips != null)
        {
            button_CloseTips.onClick.AddListener(OnClickCloseTips);
        }
    }

    /// <summary>
    /// Each time the view opens, the reward and tip panels are hidden and the coin and spin
    /// counters are refreshed.
    /// </summary>
    void OnEnable()
    {
        if (go_Reward != null)
        {
            go_Reward.SetActive(false);
        }
        if (go_Tips != null)
        {
            go_Tips.SetActive(false);
        }
        UpdateAllCoin();
    }

    private void OnClickRoll()
    {

        if (image_Turntable == null)
        {
            return;
        }
        if (mIsRoll)
        {
            return;
        }
        if (StaticData.turntableCount <= 0)
        {
            if (go_Tips != null)
            {
                go_Tips.SetActive(true);
            }
            return;
        }
        // The spin is spent and saved before a reward is picked.
        StaticData.turntableCount--;
        SaveData.Instance._saveData_one("turntableCount", StaticData.turntableCount);
        UpdateAllCoin();

        TurntableInfo info = MonoBehaviourSingleton<GameLogic>.Instance.RandomTurntable();
        if (info == null)
        {
            return;
        }
        mIsRoll = true;
        mRewardTurntableInfo = info;
        // The landing angle is a random point within the chosen entry's range, from minPos to
        // maxPos.
        float endAngle = Random.Range(info.minPos, info.maxPos);
        Debug.Log("abc_" + info.index + "_" + info.minPos + "_" + info.maxPos);
        Hashtable args = new Hashtable();
        args.Add("easeType", iTween.EaseType.easeOutQuint);
        // -3240 is nine whole turns, so the wheel comes to rest at endAngle. For example, an
        // endAngle of 45 gives a target z of -3195, which is 45 degrees modulo 360.
        args.Add("rotation", new Vector3(0, 0, -3240 + endAngle));
        args.Add("Time", 6f);
        // iTween calls ShowReward by name on this gameObject when the rotation finishes. That is
        // why the private method is still reached.
        args.Add("oncomplete", "ShowReward");
        args.Add("oncompletetarget", this.gameObject);
        iTween.RotateTo(image_Turntable.gameObject, args);

        GoogleAnalyticsV4.instance.LogEvent("buttons", "click", "RollTurntable", 0);
        AudioClip music = ResourceManager.Load<AudioClip>(ResourceType.Sound, "TurntableRoll");
        AudioManager.Instance.PlayAudio(music);
        StaticData.interaction_StartTurntable++;
    }


    private void ShowReward()
    {
        if (mRewardTurntableInfo == null)
        {
            return;
        }
        if (go_Reward != null && text_RewardName != null && image_Reward != null)
        {
            string spriteName = MonoBehaviourSingleton<GameLogic>.Instance.GetItemImageNameByID(mRewardTurntableInfo.itemID);
            image_Reward.sprite = ResourceManager.Load<Sprite>(ResourceType.ItemSprite, spriteName);
            // IDs below 1000 are cast to ExchangeAward.AwardType and shown by enum name. IDs above
            // 1000 are looked up as collection items to get their names.
            if (mRewardTurntableInfo.itemID < 1000)
            {
                string typeName = ((ExchangeAward.AwardType)mRewardTurntableInfo.itemID).ToString();
                text_RewardName.text = typeName + "   " + mRewardTurntableInfo.itemCount;
            }
            else if (mRewardTurntableInfo.itemID > 1000)
            {
                string typeName = MonoBehaviourSingleton<GameLogic>.Instance.GetCollectionItemInfoByID(mRewardTurntableInfo.itemID).itemName;
                text_RewardName.text = typeName + "   " + mRewardTurntableInfo.itemCount;
            }

            go_Reward.SetActive(true);
            AudioClip music = ResourceManager.Load<AudioClip>(ResourceType.Sound, "Slots_Win_08");
            AudioManager.Instance.PlayAudio(music);
        }
    }

    private void OnClickCloseShowReward()
    {
        if (go_Reward != null)
        {
            go_Reward.SetActive(false);
            // The reward is granted here, on close, with the same ID split as ShowReward. Coin
            // types go to addMagicOrCoin with 0, magic coin types with 1, and other award types go
            // to ExchangeAward.showAward.
            if (mRewardTurntableInfo.itemID < 1000)
            {
                if (GameLogic.GetItemType((ExchangeAward.AwardType)mRewardTurntableInfo.itemID) == ItemType.Coin)
                {
                    CalculateTotalCoin.addMagicOrCoin(0, mRewardTurntableInfo.itemCount);
                }
                else if (GameLogic.GetItemType((ExchangeAward.AwardType)mRewardTurntableInfo.itemID) == ItemType.MagicCoin)
                {
                    CalculateTotalCoin.addMagicOrCoin(1, mRewardTurntableInfo.itemCount);
                }else
                {
                    ExchangeAward.Instance.showAward(mRewardTurntableInfo.itemID,mRewardTurntableInfo.itemCount);
                }
            }
            else if (mRewardTurntableInfo.itemID > 1000)
            {
                MonoBehaviourSingleton<GameLogic>.Instance.ThrowCollectionItem(mRewardTurntableInfo.itemID, mRewardTurntableInfo.itemCount);
            }



            UpdateAllCoin();
            // Clearing the reward and the flag is what allows the next roll.
            mRewardTurntableInfo = null;
            mIsRoll = false;
            MonoBehaviourSingleton<AdManager>.Instance.RandomShowInterstitialAd();


        }
    }

    private void OnClickClose()
    {
        ViewMgr.Instance.HideView(ObjectName._Canvas_NewTurntable);
        // Returns the global state to GameUI, mirroring what Canvas_Menu.Close does.
        StaticData.currentGameState = StaticData.GameState.GameUI;
    }

    private void OnClickCloseTips()
    {
        if (go_Tips != null)
        {
            go_Tips.SetActive(false);
        }
    }

    /// <summary>
    /// Copies the coin, magic coin and spin totals from StaticData into the labels, so call it
    /// after any of them changes.
    /// </summary>
    private void UpdateAllCoin()
    {
        if (text_Coin != null && text_MagicCoin != null)
        {
            text_Coin.text = string.Format("{0}", StaticData.currentTotalCoins);
            text_MagicCoin.text = string.Format("{0}", StaticData.currentTotalMagicCoin);
            text_Turntable.text = string.Format("{0}", StaticData.turntableCount);
        }
    }
}
