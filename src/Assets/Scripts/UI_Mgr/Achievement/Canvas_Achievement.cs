/*
 * Shows the panel for the achievement in StaticData.achievementId, read from
 * SettingsManager.AchievementInfoDic. Each time it is enabled, it switches the game state to
 * Collection and fills the title, reward, progress bar and open-button image. It sets whether the
 * claim button can be pressed, saves the id and seeds a progress counter in GoogleAnalyticsV4
 * share values. Claiming grants the reward, moves to the achievement that lists the current one as
 * its prerequisite, saves, rebuilds the list and closes. Every lookup checks ContainsKey first, so
 * an id with no entry leaves those fields unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Canvas_Achievement : BaseUI
{
    /// <summary>
    /// Assigned in Awake, which also wires the button listeners.
    /// </summary>
    private static Canvas_Achievement instance;

    public Button button_Close;
    public Button button_GetReward;
    public Button button_Open;
    public Text text_Title;
    public Text text_Describe;
    public Text rewardNumText;
    public Image rewardItemImage;
    public Text achievementNumText;
    public Image achievementPlanImage;
    public Image achievementItemIcon;

    public enum PussItemType
    {
        //附加到身体上
        addSelf = 1,
        terrace = 2
    }

    public static Canvas_Achievement Instance
    {
        get { return instance; }
    }

    private void Awake()
    {
        instance = this;
        // A listener is added only for a button that is assigned.
        if (button_Close != null)
        {
            button_Close.onClick.AddListener(OnClickClose);
        }
        if (button_GetReward != null)
        {
            button_GetReward.onClick.AddListener(OnClickGetReward);
        }
        if (button_Open != null)
        {
            button_Open.onClick.AddListener(OnClickOpen);
        }
    }

    void OnEnable()
    {
        // Rebuilt on every enable, so the panel reflects whatever achievementId is current.
        StaticData.currentGameState = StaticData.GameState.Collection;
        Initialize();
    }

    private void Initialize()
    {
        ShowAchievementRewardTips();
        ShowText();
        ShowFulfillmentOfSchedule();
        SetOpenButtonImage();
        SetButtonState(MonoBehaviourSingleton<GameLogic>.Instance.GetAchievementRateofProgress());

        //记录领取到的成就id
        SaveData.Instance._saveData_one("achievementId", StaticData.achievementId);
        SetAchievement();
    }

    private void SetAchievement()
    {
        if (SettingsManager.AchievementInfoDic.ContainsKey(StaticData.achievementId))
        {
            AchievementInfo data = SettingsManager.AchievementInfoDic[StaticData.achievementId];
            // The counter is created at 0 only when missing, so existing progress is kept.
            if (!GoogleAnalyticsV4.instance.IsShareValueExist(data.keyName))
            {
                GoogleAnalyticsV4.instance.SetShareValue(data.keyName, 0);
            }
        }
    }

    private void OnClickClose()
    {
        ViewMgr.Instance.HideView(ObjectName._Canvas_Achievement);
        StaticData.currentGameState = StaticData.GameState.GameUI;

    }

    private void SetButtonState(bool state)
    {
        button_GetReward.interactable = state;
    }

    /// <summary>
    /// 设置open按钮上的图片
    /// </summary>
    private void SetOpenButtonImage()
    {
        if (SettingsManager.AchievementInfoDic.ContainsKey(StaticData.achievementId))
        {
            AchievementInfo data = SettingsManager.AchievementInfoDic[StaticData.achievementId];
            button_Open.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/Shop/" + data.openButtonImage);
        }
    }

    private void OnClickOpen()
    {
        if (SettingsManager.AchievementInfoDic.ContainsKey(StaticData.achievementId))
        {
            AchievementInfo data = SettingsManager.AchievementInfoDic[StaticData.achievementId];
            string packageName = data.projectName;
            // The store is opened only when CheckPackage fails, and the package name is stored in
            // WaitDownloadPackageName first. The click is logged either way.
            if (!MonoBehaviourSingleton<AdManager>.Instance.CheckPackage(packageName))
            {
                MonoBehaviourSingleton<GameLogic>.Instance.WaitDownloadPackageName = packageName;
                MonoBehaviourSingleton<AdManager>.Instance.OpenGooglePlay(MonoBehaviourSingleton<GameLogic>.Instance.WaitDownloadPackageName);
            }
            //打开按钮点击次数
            GoogleAnalyticsV4.instance.LogEvent("buttons", "click", "InteractionOpenGame", 0);
        }
    }

    /// <summary>
    /// 领取奖励按钮
    /// </summary>
    private void OnClickGetReward()
    {
        if (!SettingsManager.AchievementInfoDic.ContainsKey(StaticData.achievementId)) return;
        int rewardId = SettingsManager.AchievementInfoDic[StaticData.achievementId].achievementAwardID;
        int rewardNumber = SettingsManager.AchievementInfoDic[StaticData.achievementId].achievementAwardNumber;
        int awardType = SettingsManager.AchievementInfoDic[StaticData.achievementId].awardType;
        
        //取得奖励需要增加对应道具的数量
        if (awardType == 1)
        {
            if (MonoBehaviourSingleton<GameLogic>.Instance.GetItemImageNameByID(rewardId).CompareTo("Item_Coin_1") == 0)
            {
                CalculateTotalCoin.addMagicOrCoin(0, (short)rewardNumber);
            }
            else if (MonoBehaviourSingleton<GameLogic>.Instance.GetItemImageNameByID(rewardId).CompareTo("Item_MagicCoin_1") == 0)
            {
                CalculateTotalCoin.addMagicOrCoin(1, (short)rewardNumber);
            }
            else if (MonoBehaviourSingleton<GameLogic>.Instance.GetItemImageNameByID(rewardId).CompareTo("Item_Push") == 0)
            {
                StaticData.movePanelCount += (short)rewardNumber;
                Canvas_GameUI.Instance.showDaoJuCount((int)Canvas_GameUI.DaoJuType.move);
            }
            else if (MonoBehaviourSingleton<GameLogic>.Instance.GetItemImageNameByID(rewardId).CompareTo("Item_Wall") == 0)
            {
                StaticData.boardCount += (short)rewardNumber;
                Canvas_GameUI.Instance.showDaoJuCount((int)Canvas_GameUI.DaoJuType.board);
            }
        }
        else if (awardType == 2)
        {
            ExchangeAward.Instance.showAward(rewardId, rewardNumber);
        }

        // Logged before the id changes, so the name recorded is the achievement just claimed.
        GoogleAnalyticsV4.instance.LogEvent("Interaction", "GetReward", SettingsManager.AchievementInfoDic[StaticData.achievementId].achievementName, 0);
        Canvas_GameUI.Instance.ChangeAchievementButtonState();
        // GetNextAchievement returns -1 when nothing follows, and later lookups find nothing
        // unless -1 is a key.
        StaticData.achievementId = GetNextAchievement();
        SaveData.Instance._saveData_one("achievementId", StaticData.achievementId);

        ResetAchievementList();
        OnClickClose();
    }

    /// <summary>
    /// 显示成就奖励的提示
    /// </summary>
    private void ShowAchievementRewardTips()
    {
        if (SettingsManager.AchievementInfoDic.ContainsKey(StaticData.achievementId))
        {
            rewardNumText.text = SettingsManager.AchievementInfoDic[StaticData.achievementId].achievementAwardNumber.ToString();
            rewardItemImage.sprite = Resources.Load<Sprite>("UI/Item/" + MonoBehaviourSingleton<GameLogic>.Instance.GetItemImageNameByID(SettingsManager.AchievementInfoDic[StaticData.achievementId].achievementAwardID));
        }
    }

    /// <summary>
    /// 设置文本
    /// </summary>
    private void ShowText()
    {
        if (SettingsManager.AchievementInfoDic.ContainsKey(StaticData.achievementId))
        {
            text_Title.text = SettingsManager.AchievementInfoDic[StaticData.achievementId].achievementName;
            text_Describe.text = SettingsManager.AchievementInfoDic[StaticData.achievementId].achievementDescribe;
        }
    }

    /// <summary>
    /// 显示成就的完成度
    /// </summary>
    private void ShowFulfillmentOfSchedule()
    {
        if (SettingsManager.AchievementInfoDic.ContainsKey(StaticData.achievementId))
        {
            AchievementInfo data = SettingsManager.AchievementInfoDic[StaticData.achievementId];
            if (data.achievementType == 1)
            {
                // For type 1 the objective is an item id parsed as an int and mapped to its image.
                // For type 2 the objective is used as the image name directly.
                achievementItemIcon.sprite = Resources.Load<Sprite>("UI/Item/" + MonoBehaviourSingleton<GameLogic>.Instance.GetItemImageNameByID((int.Parse(data.achievementObjective))));
            }
            else if (data.achievementType == 2)
            {
                achievementItemIcon.sprite = Resources.Load<Sprite>("UI/Item/" + data.achievementObjective);
            }
            int progress = GoogleAnalyticsV4.instance.GetShareValue(data.keyName, 0);    //成就进度
            int target = data.objectiveNumber;     //目标总数
            // Progress is capped at the target: 12 of 10 shows "10/10" and a full bar.
            if (progress > target) progress = target;
            achievementNumText.text = progress + "/" + target;
            achievementPlanImage.fillAmount = (float)progress / (float)target;
        }
    }
    
    /// <summary>
    /// 取得后续成就
    /// </summary>
    /// <returns></returns>
    int GetNextAchievement()
    {
        // If several entries name the same prerequisite, the last one in dictionary order wins.
        int currentID = -1;
        foreach (KeyValuePair<int, AchievementInfo> items in SettingsManager.AchievementInfoDic)
        {
            if (items.Value.prepositionAchievement == StaticData.achievementId)
            {
                currentID = items.Key;
            }
        }
        return currentID;
    }

    private void ResetAchievementList()
    {
        // The list is rebuilt through GameLogic and then saved, in that order.
        MonoBehaviourSingleton<GameLogic>.Instance.GetAllAchievementItem();
        MonoBehaviourSingleton<GameLogic>.Instance.SaveAllAchievementItem();
    }
}
