/*
 * Runs the daily online-reward ladder, a coin recovery timer and the slot animation queue.
 * GetOnlineRewardData reads the last claim date ("year,month,day") and tier from PlayerPrefs and
 * sets the first countdown. StartOnlineReward hooks the UI button and lets Update run; Update
 * counts both timers down and lights the button when the reward countdown reaches zero. A click
 * runs GetOnlineReward, which moves up one tier, saves and opens the reward view, whose
 * LoadCanvasCallback reads LastGetRewardType. Slot pushes entries into StaticData.awardAnimaQueue,
 * and FixedUpdate starts them one at a time.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Called once the online reward view is shown. By then GetOnlineReward has already moved
/// LastGetRewardType up a tier, so the view receives the tier that was just claimed.
/// </summary>
public class LoadCanvasCallback : ViewMgr.IShowViewListener
{
    #region MyRegion IShowViewListener 成员

    public void Failure()
    {
    }

    /// <summary>
    /// 显示成功时
    /// </summary>
    /// <param name="view"></param>
    public void Succeed(BaseUI view)
    {
        if (Canvas_OnlineReward.Instance != null)
        {
            Canvas_OnlineReward.Instance.ShowReward(PlayerManager.Instance.LastGetRewardType);
        }
    }

    #endregion
}

public class PlayerManager : MonoBehaviourSingleton<PlayerManager>
{
    /// <summary>
    /// 最后一次获取的奖励类型
    /// </summary>
    private OnlineRewardType mLastGetRewardType;

    /// <summary>
    /// Waits in seconds before each claim. After claiming tier N the next wait is level N+1, so a
    /// full day runs 20, 40, 60, 120, 180, 240, 300, 300, and Level7 and Level8 both lead to the
    /// 300-second wait.
    /// </summary>
    float RewardTimeLevel1 = 20f;//第一次礼物等待时间
    float RewardTimeLevel2 = 40f;//第二次礼物等待时间
    float RewardTimeLevel3 = 60f;//第三次礼物等待时间
    float RewardTimeLevel4 = 120f;//第四次礼物等待时间
    float RewardTimeLevel5 = 180f;//第五次礼物等待时间
    float RewardTimeLevel6 = 240f;//第六次礼物等待时间
    float RewardTimeLevel7 = 300f;//第七次礼物等待时间
    float RewardTimeLevel8 = 300f;//第八次礼物等待时间

    /// <summary>
    /// 最后一次获取的奖励类型
    /// </summary>
    public OnlineRewardType LastGetRewardType
    {
        get
        {
            return mLastGetRewardType;
        }
    }

    /// <summary>
    /// 用来记录上次获取礼物时间
    /// </summary>
    private string mLastGetRewardTime = string.Empty;

    /// <summary>
    /// 在线奖励倒计时
    /// </summary>
    private float mShowTime;

    /// <summary>
    /// This must run before play starts: it is the only code here that gives mShowTime and
    /// mRecoverTime their first positive values. If it is skipped, both stay at 0, Update never
    /// counts them down, the reward never becomes claimable and coin recovery only starts after the
    /// balance first reaches 200.
    /// </summary>
    public void GetOnlineRewardData()
    {
        //每20秒恢复一个金币
        mRecoverTime = StaticConstant.recoverTime;
        // No saved date means a first run, so the ladder starts at the 20-second wait.
        if (PlayerPrefs.HasKey("LastGetRewardTime"))
        {
            mLastGetRewardTime = PlayerPrefs.GetString("LastGetRewardTime");

            if (PlayerPrefs.HasKey("LastGetRewardType"))
            {
                mLastGetRewardType = (OnlineRewardType)PlayerPrefs.GetInt("LastGetRewardType");
            }
            // A saved but empty date is treated the same as a fresh start.
            if (string.IsNullOrEmpty(mLastGetRewardTime))
            {
                mShowTime = RewardTimeLevel1;
                mLastGetRewardTime = string.Empty;
                mLastGetRewardType = OnlineRewardType.None;
            }
            else
            {
                string[] times = (mLastGetRewardTime).Split(',');
                // The reward day rolls over at 05:00 rather than midnight. A claim dated yesterday
                // still counts as today before 5 a.m., so its tier continues. For example, Level3
                // claimed yesterday and now 02:00 gives RewardTimeLevel4 = 120 seconds.
                DateTime yesterday = DateTime.Now.AddDays(-1);
                if (yesterday.Year == int.Parse(times[0]))
                {
                    if (yesterday.Month == int.Parse(times[1]))
                    {
                        if (yesterday.Day == int.Parse(times[2]))
                        {
                            if (DateTime.Now.Hour < 5)
                            {
                                if (mLastGetRewardType == OnlineRewardType.None)
                                {
                                    mShowTime = RewardTimeLevel1;
                                }
                                else if (mLastGetRewardType == OnlineRewardType.Level1)
                                {
                                    mShowTime = RewardTimeLevel2;
                                }
                                else if (mLastGetRewardType == OnlineRewardType.Level2)
                                {
                                    mShowTime = RewardTimeLevel3;
                                }
                                else if (mLastGetRewardType == OnlineRewardType.Level3)
                                {
                                    mShowTime = RewardTimeLevel4;
                                }
                                else if (mLastGetRewardType == OnlineRewardType.Level4)
                                {
                                    mShowTime = RewardTimeLevel5;
                                }
                                else if (mLastGetRewardType == OnlineRewardType.Level5)
                                {
                                    mShowTime = RewardTimeLevel6;
                                }
                                else if (mLastGetRewardType == OnlineRewardType.Level6)
                                {
                                    mShowTime = RewardTimeLevel7;
                                }
                                else if (mLastGetRewardType == OnlineRewardType.Level7)
                                {
                                    mShowTime = RewardTimeLevel8;
                                }
                                else if (mLastGetRewardType == OnlineRewardType.Level8)
                                {
                                    mShowTime = RewardTimeLevel8;
                                }
                                // This returns without saving because the stored date and tier are
                                // still valid for the ongoing reward day.
                                return;
                            }
                        }
                    }
                }
                // A claim from yesterday, checked after the early-morning window, starts a new
                // day: the tier goes back to None, the wait to 20 seconds and today's date is
                // saved. The day difference is only tested within the same month; month changes
                // are caught by the test below.
                if (DateTime.Now.Year == int.Parse(times[0]))
                {
                    if (DateTime.Now.Month == int.Parse(times[1]))
                    {
                        if ((DateTime.Now.Day - int.Parse(times[2])) == 1)
                        {
                            if (DateTime.Now.Hour > 5)
                            {
                                mLastGetRewardTime = string.Empty;
                                mLastGetRewardType = OnlineRewardType.None;
                                mShowTime = RewardTimeLevel1;
                                SaveOnlineRewardData();
                                return;
                            }
                        }
                    }
                }
                // Any later year, month or day than the saved one also resets the ladder and saves
                // today's date with tier None. At exactly 05:00 on the day after a claim, both
                // checks above fail, and this one resets.
                if (DateTime.Now.Year > int.Parse(times[0])
                    || DateTime.Now.Month > int.Parse(times[1])
                    || DateTime.Now.Day > int.Parse(times[2]))
                {
                    //上一次记录的时间不大于今天的时间
                    mLastGetRewardTime = string.Empty;
                    mLastGetRewardType = OnlineRewardType.None;
                    mShowTime = RewardTimeLevel1;
                    SaveOnlineRewardData();
                }
                else
                {
                    //上一次记录的时间不大于今天的时间
                    if (mLastGetRewardType == OnlineRewardType.None)
                    {
                        mShowTime = RewardTimeLevel1;
                    }
                    else if (mLastGetRewardType == OnlineRewardType.Level1)
                    {
                        mShowTime = RewardTimeLevel2;
                    }
                    else if (mLastGetRewardType == OnlineRewardType.Level2)
                    {
                        mShowTime = RewardTimeLevel3;
                    }
                    else if (mLastGetRewardType == OnlineRewardType.Level3)
                    {
                        mShowTime = RewardTimeLevel4;
                    }
                    else if (mLastGetRewardType == OnlineRewardType.Level4)
                    {
                        mShowTime = RewardTimeLevel5;
                    }
                    else if (mLastGetRewardType == OnlineRewardType.Level5)
                    {
                        mShowTime = RewardTimeLevel6;
                    }
                    else if (mLastGetRewardType == OnlineRewardType.Level6)
                    {
                        mShowTime = RewardTimeLevel7;
                    }
                    else if (mLastGetRewardType == OnlineRewardType.Level7)
                    {
                        mShowTime = RewardTimeLevel8;
                    }
                    else if (mLastGetRewardType == OnlineRewardType.Level8)
                    {
                        mShowTime = RewardTimeLevel8;
                    }
                }
            }
        }
        else
        {
            Debug.Log("ww_FirstGame");
            mShowTime = RewardTimeLevel1;
        }
    }

    /// <summary>
    /// 记录这次领取礼物的时间,下次领取时与这次领取时间
    /// </summary>
    public void SaveOnlineRewardData()
    {
        mLastGetRewardTime = DateTime.Now.Year.ToString()
            + "," + DateTime.Now.Month.ToString()
            + "," + DateTime.Now.Day.ToString();
        PlayerPrefs.SetString("LastGetRewardTime", mLastGetRewardTime);
        PlayerPrefs.SetInt("LastGetRewardType", (int)mLastGetRewardType);

        string testTime = PlayerPrefs.GetString("LastGetRewardTime");
        string testTime_1 = PlayerPrefs.GetString("LastGetRewardTime");
    }

    /// <summary>
    /// 是否可以领取
    /// </summary>
    private bool mCanGetReward;

    /// <summary>
    /// 开始在线礼物
    /// </summary>
    public void StartOnlineReward()
    {
        if (Canvas_GameUI.Instance != null
            && Canvas_GameUI.Instance.button_OnlienReward != null)
        {
            Canvas_GameUI.Instance.button_OnlienReward.onClick.AddListener(GetOnlineReward);
            Canvas_GameUI.Instance.button_OnlienReward.image.sprite = Resources.Load<Sprite>("UI/Button/Button_OnlineReward_Gray");
            if (Canvas_GameUI.Instance.animator_OnlienReward != null)
            {
                Canvas_GameUI.Instance.animator_OnlienReward.SetBool("isRun", false);
            }
        }
        mStartGame = true;
    }

    /// <summary>
    /// 是否游戏开始
    /// </summary>
    private bool mStartGame = false;

    /// <summary>
    /// 领取在线奖励
    /// </summary>
    void GetOnlineReward()
    {
        if (mCanGetReward)
        {
            if (PlayerPrefs.HasKey("LastGetRewardTime"))
            {
                mLastGetRewardTime = PlayerPrefs.GetString("LastGetRewardTime");
                if (PlayerPrefs.HasKey("LastGetRewardType"))
                {
                    mLastGetRewardType = (OnlineRewardType)PlayerPrefs.GetInt("LastGetRewardType");
                }
                string[] times = (mLastGetRewardTime).Split(',');
                // A claim dated yesterday, made before 05:00, continues the same reward day. For
                // example, saved Level2 becomes Level3 with a next wait of RewardTimeLevel4 = 120
                // seconds.
                DateTime yesterday = DateTime.Now.AddDays(-1);
                if (yesterday.Year == int.Parse(times[0]))
                {
                    if (yesterday.Month == int.Parse(times[1]))
                    {
                        if (yesterday.Day == int.Parse(times[2]))
                        {
                            if (DateTime.Now.Hour < 5)
                            {
                                if (mLastGetRewardType == OnlineRewardType.None)
                                {
                                    mShowTime = RewardTimeLevel2;
                                    mLastGetRewardType = OnlineRewardType.Level1;
                                }
                                else if (mLastGetRewardType == OnlineRewardType.Level1)
                                {
                                    mShowTime = RewardTimeLevel3;
                                    mLastGetRewardType = OnlineRewardType.Level2;
                                }
                                else if (mLastGetRewardType == OnlineRewardType.Level2)
                                {
                                    mShowTime = RewardTimeLevel4;
                                    mLastGetRewardType = OnlineRewardType.Level3;
                                }
                                else if (mLastGetRewardType == OnlineRewardType.Level3)
                                {
                                    mShowTime = RewardTimeLevel5;
                                    mLastGetRewardType = OnlineRewardType.Level4;
                                }
                                else if (mLastGetRewardType == OnlineRewardType.Level4)
                                {
                                    mShowTime = RewardTimeLevel6;
                                    mLastGetRewardType = OnlineRewardType.Level5;
                                }
                                else if (mLastGetRewardType == OnlineRewardType.Level5)
                                {
                                    mShowTime = RewardTimeLevel7;
                                    mLastGetRewardType = OnlineRewardType.Level6;
                                }
                                else if (mLastGetRewardType == OnlineRewardType.Level6)
                                {
                                    mShowTime = RewardTimeLevel8;
                                    mLastGetRewardType = OnlineRewardType.Level7;
                                }
                                else if (mLastGetRewardType == OnlineRewardType.Level7)
                                {
                                    mShowTime = RewardTimeLevel8;
                                    mLastGetRewardType = OnlineRewardType.Level8;
                                }
                                else if (mLastGetRewardType == OnlineRewardType.Level8)
                                {
                                    mShowTime = RewardTimeLevel8;
                                    mLastGetRewardType = OnlineRewardType.Level8;
                                }

                                SaveOnlineRewardData();
                                mCanGetReward = false;
                                if (Canvas_GameUI.Instance != null
                            && Canvas_GameUI.Instance.button_OnlienReward != null)
                                {
                                    Canvas_GameUI.Instance.button_OnlienReward.image.sprite = Resources.Load<Sprite>("UI/Button/Button_OnlineReward_Gray");
                                    if (Canvas_GameUI.Instance.animator_OnlienReward != null)
                                    {
                                        Canvas_GameUI.Instance.animator_OnlienReward.SetBool("isRun", false);
                                    }
                                }
                                Debug.Log("ww_Get!");
                                PlayerPrefs.Save();
                                // This jumps past the new-day reset below, straight to the reward
                                // display.
                                goto Show;
                            }
                        }
                    }
                }
                // A claim already made today also continues the ladder, with the same tier steps
                // as above.
                if (DateTime.Now.Year == int.Parse(times[0]))
                {
                    if (DateTime.Now.Month == int.Parse(times[1]))
                    {
                        if ((DateTime.Now.Day - int.Parse(times[2])) == 0)
                        {
                            if (mLastGetRewardType == OnlineRewardType.None)
                            {
                                mShowTime = RewardTimeLevel2;
                                mLastGetRewardType = OnlineRewardType.Level1;
                            }
                            else if (mLastGetRewardType == OnlineRewardType.Level1)
                            {
                                mShowTime = RewardTimeLevel3;
                                mLastGetRewardType = OnlineRewardType.Level2;
                            }
                            else if (mLastGetRewardType == OnlineRewardType.Level2)
                            {
                                mShowTime = RewardTimeLevel4;
                                mLastGetRewardType = OnlineRewardType.Level3;
                            }
                            else if (mLastGetRewardType == OnlineRewardType.Level3)
                            {
                                mShowTime = RewardTimeLevel5;
                                mLastGetRewardType = OnlineRewardType.Level4;
                            }
                            else if (mLastGetRewardType == OnlineRewardType.Level4)
                            {
                                mShowTime = RewardTimeLevel6;
                                mLastGetRewardType = OnlineRewardType.Level5;
                            }
                            else if (mLastGetRewardType == OnlineRewardType.Level5)
                            {
                                mShowTime = RewardTimeLevel7;
                                mLastGetRewardType = OnlineRewardType.Level6;
                            }
                            else if (mLastGetRewardType == OnlineRewardType.Level6)
                            {
                                mShowTime = RewardTimeLevel8;
                                mLastGetRewardType = OnlineRewardType.Level7;
                            }
                            else if (mLastGetRewardType == OnlineRewardType.Level7)
                            {
                                mShowTime = RewardTimeLevel8;
                                mLastGetRewardType = OnlineRewardType.Level8;
                            }
                            else if (mLastGetRewardType == OnlineRewardType.Level8)
                            {
                                mShowTime = RewardTimeLevel8;
                                mLastGetRewardType = OnlineRewardType.Level8;
                            }

                            SaveOnlineRewardData();
                            mCanGetReward = false;
                            if (Canvas_GameUI.Instance != null
                        && Canvas_GameUI.Instance.button_OnlienReward != null)
                            {
                                Canvas_GameUI.Instance.button_OnlienReward.image.sprite = Resources.Load<Sprite>("UI/Button/Button_OnlineReward_Gray");
                                if (Canvas_GameUI.Instance.animator_OnlienReward != null)
                                {
                                    Canvas_GameUI.Instance.animator_OnlienReward.SetBool("isRun", false);
                                }
                            }
                            Debug.Log("ww_Get!");
                            PlayerPrefs.Save();
                            goto Show;
                        }
                    }
                }
                // Any other saved date (an older day, or yesterday after the early-morning window)
                // starts a new ladder: this claim counts as Level1 and the next wait is 40
                // seconds. The empty string is replaced by today's date inside
                // SaveOnlineRewardData, and control then falls through to Show.
                mLastGetRewardTime = string.Empty;
                mLastGetRewardType = OnlineRewardType.Level1;
                mShowTime = RewardTimeLevel2;
                SaveOnlineRewardData();
                mCanGetReward = false;
                if (Canvas_GameUI.Instance != null
                   && Canvas_GameUI.Instance.button_OnlienReward != null)
                {
                    Canvas_GameUI.Instance.button_OnlienReward.image.sprite = Resources.Load<Sprite>("UI/Button/Button_OnlineReward_Gray");
                    if (Canvas_GameUI.Instance.animator_OnlienReward != null)
                    {
                        Canvas_GameUI.Instance.animator_OnlienReward.SetBool("isRun", false);
                    }
                }

                PlayerPrefs.Save();
            }
            else
            {
                // No saved date yet: the tier moves up from the value held in memory, and saving
                // creates the keys, so later claims take the date-based paths above.
                if (mLastGetRewardType == OnlineRewardType.None)
                {
                    mShowTime = RewardTimeLevel2;
                    mLastGetRewardType = OnlineRewardType.Level1;
                }
                else if (mLastGetRewardType == OnlineRewardType.Level1)
                {
                    mShowTime = RewardTimeLevel3;
                    mLastGetRewardType = OnlineRewardType.Level2;
                }
                else if (mLastGetRewardType == OnlineRewardType.Level2)
                {
                    mShowTime = RewardTimeLevel4;
                    mLastGetRewardType = OnlineRewardType.Level3;
                }
                else if (mLastGetRewardType == OnlineRewardType.Level3)
                {
                    mShowTime = RewardTimeLevel5;
                    mLastGetRewardType = OnlineRewardType.Level4;
                }
                else if (mLastGetRewardType == OnlineRewardType.Level4)
                {
                    mShowTime = RewardTimeLevel6;
                    mLastGetRewardType = OnlineRewardType.Level5;
                }
                else if (mLastGetRewardType == OnlineRewardType.Level5)
                {
                    mShowTime = RewardTimeLevel6;
                    mLastGetRewardType = OnlineRewardType.Level6;
                }
                else if (mLastGetRewardType == OnlineRewardType.Level6)
                {
                    mShowTime = RewardTimeLevel6;
                    mLastGetRewardType = OnlineRewardType.Level6;
                }

                SaveOnlineRewardData();
                mCanGetReward = false;
                if (Canvas_GameUI.Instance != null
                   && Canvas_GameUI.Instance.button_OnlienReward != null)
                {
                    Canvas_GameUI.Instance.button_OnlienReward.image.sprite = Resources.Load<Sprite>("UI/Button/Button_OnlineReward_Gray");
                    if (Canvas_GameUI.Instance.animator_OnlienReward != null)
                    {
                        Canvas_GameUI.Instance.animator_OnlienReward.SetBool("isRun", false);
                    }
                }
                Debug.Log("ww_Get!");
                PlayerPrefs.Save();
            }
        // Reached both by goto and by falling through. It logs the new tier to analytics, opens
        // the reward view with LoadCanvasCallback so the tier can be shown, then asks AdManager
        // for an interstitial ad.
        Show:
            GoogleAnalyticsV4.instance.LogEvent("onlinereward", "click", "reward" + mLastGetRewardType.ToString(), 0);
            ViewMgr.Instance.ShowView(ObjectName._Canvas_OnlineReward, null, new LoadCanvasCallback(), true);
            MonoBehaviourSingleton<AdManager>.Instance.ShowInterstitialAd();
        }
        else
        {
            // Clicking while the countdown is still running logs a "rewarddisable" event and shows
            // the help view instead.
            GoogleAnalyticsV4.instance.LogEvent("buttons", "click", "rewarddisable", 0);
            ViewMgr.Instance.ShowView(ObjectName._Canvas_OnlineRewardHelp, null, null, true);
            Debug.Log("ww_NoGet!Show");
        }
    }

    #region 金币返还

    /// <summary>
    /// 金币返还时间
    /// </summary>
    private float mRecoverTime;
    #endregion



    /// <summary>
    /// Running total of coin face values toward the next slot spin; see AddPushGoldCount.
    /// </summary>
    private int mPushGoldCount;

    /// <summary>
    /// Nothing ticks until StartOnlineReward sets mStartGame. The countdown text is made by adding
    /// the remaining seconds to a zero DateTime and formatting it. For example, 125.4 seconds shows
    /// "02:05".
    /// </summary>
    void Update()
    {
        if (!mStartGame)
        {
            return;
        }

        //在线奖励倒计时
        if (mShowTime > 0)
        {
            mShowTime -= Time.deltaTime;
            if (Canvas_GameUI.Instance != null &&
                Canvas_GameUI.Instance.text_OnlienTime != null
                && mShowTime > 0)
            {
                DateTime dt = new DateTime();
                dt = dt.AddSeconds(mShowTime);
                // The text is only updated while time remains, so the last frame that crosses zero
                // does not write "00:00"; the block below clears the text instead.
                Canvas_GameUI.Instance.text_OnlienTime.text = dt.ToString("mm:ss");
            }
            //显示
            if (mShowTime <= 0)
            {
                //显示
                if (Canvas_GameUI.Instance != null
                    && Canvas_GameUI.Instance.button_OnlienReward != null)
                {
                    Canvas_GameUI.Instance.button_OnlienReward.image.sprite = Resources.Load<Sprite>("UI/Button/Button_OnlineReward");
                    Canvas_GameUI.Instance.text_OnlienTime.text = string.Empty;
                    if (Canvas_GameUI.Instance.animator_OnlienReward != null)
                    {
                        Canvas_GameUI.Instance.animator_OnlienReward.SetBool("isRun", true);
                    }
                }
                mCanGetReward = true;
                mShowTime = 0;
            }
        }
        // Coin recovery only runs while the balance is under 200. Each expiry calls
        // CalculateTotalCoin.addMagicOrCoin(0, 1) and restarts the timer. At 200 or more the label
        // is cleared and the timer is held at full, so recovery restarts from a full wait once the
        // balance drops.
        if (StaticData.currentTotalCoins < 200)
        {
            //恢复金币倒计时
            if (mRecoverTime > 0)
            {
                mRecoverTime -= Time.deltaTime;
                //显示
                if (Canvas_GameUI.Instance != null &&
                Canvas_GameUI.Instance.text_OnlienTime_RecoverCoin != null
                && mRecoverTime > 0)
                {
                    DateTime dt = new DateTime();
                    dt = dt.AddSeconds(mRecoverTime);
                    Canvas_GameUI.Instance.text_OnlienTime_RecoverCoin.text = "Next In:" + dt.ToString("ss");
                }
                if (mRecoverTime <= 0)
                {
                    CalculateTotalCoin.addMagicOrCoin(0, 1);
                    mRecoverTime = StaticConstant.recoverTime;
                }
            }
        }
        else
        {
            if (Canvas_GameUI.Instance != null &&
                Canvas_GameUI.Instance.text_OnlienTime_RecoverCoin != null)
            {
                Canvas_GameUI.Instance.text_OnlienTime_RecoverCoin.text = string.Empty;
            }
            mRecoverTime = StaticConstant.recoverTime;
        }
        //刷新商店界面计时
        if (Canvas_ShopNew.Instance != null)
        {
            Canvas_ShopNew.Instance.UpdateShopItemTime();
        }
    }

    /// <summary>
    /// 需要碰到多少个金币才会出发抽奖
    /// </summary>
    int slotNeedPushGold = 50;

    /// <summary>
    /// Polls the award queue at the physics rate; SlotReward starts at most one queued entry per
    /// call.
    /// </summary>
    void FixedUpdate()
    {
        SlotReward();
    }

    /// <summary>
    /// 增加掉落的金币数量
    /// </summary>
    /// <param name="coin"></param>
    public void AddPushGoldCount(GameObject coin)
    {
        if (coin.CompareTag(ObjectName.CoinTag))
        {
            int coincount = short.Parse(coin.name.Split('_')[1]);
            mPushGoldCount += coincount;
            if (mPushGoldCount >= slotNeedPushGold)
            {
                GameLogic.Instance.ThrowItem(ExchangeAward.AwardType.Slot);//调用奖励
                mPushGoldCount = 0;
            }
        }
    }

    /// <summary>
    /// 显示并播放slot
    /// </summary>
    public void Slot()
    {
        StaticData.awardAnimaQueue.Enqueue(1);
        StaticData.ChouJiangCount++;
        ExchangeAward.Instance.ShowSlotEffect();

    }

    /// <summary>
    /// StaticData.isPlayAnimator gates the queue: this sets it when starting an entry, and the next
    /// entry waits until the flag is false again. Values outside 1 to 5 are dequeued without
    /// playing anything.
    /// </summary>
    private void SlotReward()
    {
        if (StaticData.awardAnimaQueue.Count > 0 && !StaticData.isPlayAnimator) 
        {
            StaticData.isPlayAnimator = true;
            int type = StaticData.awardAnimaQueue.Dequeue();
            StaticData.currentAwardType = type;
            switch (type) 
            {
                case 1:
                    PlayAnimation(1);
                    break;
                case 2:
                    PlayAnimation(2);
                    break;
                case 3:
                    PlayAnimation(3);
                    break;
                case 4:
                    PlayAnimation(4);
                    break;
                case 5:
                    PlayAnimation(5);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Only type 1 does work here: it starts the slot, lowers the pending count and shows that
    /// count as stars on the background canvas.
    /// </summary>
    private void PlayAnimation(short type) 
    {
        if (type == 1) 
        {
            Canvas_ChouJiang.Instance.StartSlot();
            StaticData.ChouJiangCount--;
            Canvas_BG.Instance.showStars(StaticData.ChouJiangCount);
        }
        else if (type == 5) 
        {
        } 
    }
}
