/*
 * Shows the current quest's objectives and reward, and hands out the reward when the player claims
 * it. Each time the panel is enabled, Initialize looks up StaticData.questId in
 * SettingsManager.QuestInfoDic. It fills one of three objective layouts from
 * StaticData.questItemCountDic and shows either the claim button or the close button, based on
 * GameLogic's progress check. Claiming grants the reward by award type and clears the saved item
 * entries. It then moves questId to the quest whose prerequisite was the finished one, saves it
 * and closes the panel. When no such quest exists, questId becomes -1 and the next opening shows
 * the all-quests-done view.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Canvas_Quest : BaseUI {

	/// <summary>
	/// Set in Awake, so Instance stays null until this panel's object has awakened, and a later
	/// instance replaces it.
	/// </summary>
	private static Canvas_Quest instance;
	public static Canvas_Quest Instance
	{
		get { return instance; }
	}

    //pop
    public Button button_Close;
    public Button button_GetReward;

    //data
    public Text text_Title;
    public GameObject type1;//要求种类(种类项区分)
    public GameObject type2;
    public GameObject type3;
    public Text rewardNumText;
    public Image rewardItemImage;

    public GameObject cleanAllQuest;

    /// <summary>
    /// Objective slot objects of the active layout, in child order; slot i shows objective i of the
    /// current quest. Rebuilt on every Initialize.
    /// </summary>
    List<GameObject> questInfo = new List<GameObject>();

    //notice 要求种类(在settingsManager.xml配置)
    public enum PussItemType{
		addSelf = 1,
		terrace = 2,
	}

	void Awake()
	{
		instance = this;
        if (button_Close != null) {
			button_Close.onClick.AddListener (OnClickClose);
		}
		if (button_GetReward != null) {
			button_GetReward.onClick.AddListener (OnClickGetReward);
		}

        cleanAllQuest.SetActive(false);
	}

    /// <summary>
    /// Runs on every showing, not just the first, so counts and buttons are refreshed from
    /// StaticData each time the panel opens; the Collection state set here is undone by
    /// OnClickClose.
    /// </summary>
    void OnEnable()
    {
        StaticData.currentGameState = StaticData.GameState.Collection;
        Initialize();
    }

    //初始化
    void Initialize()
    {
        // A fresh list, so slots from a previously shown layout are not carried over.
        questInfo = new List<GameObject>();
        if (StaticData.questId > 0)
        {
            //1 一个要求
            if (type1 != null)
            {
                // Each layout is hidden first and only the one whose size equals the quest's
                // objective count is shown again, so at most one layout is visible; a quest with
                // more than three objectives shows none and fills no slots.
                type1.SetActive(false);
                if (SettingsManager.QuestInfoDic[StaticData.questId].questObjective.Count == 1)
                {
                    type1.SetActive(true);
                    for (int i = 0; i < type1.transform.childCount; i++)
                    {
                        questInfo.Add(type1.transform.GetChild(i).gameObject);
                    }

                }
            }
            //2 两个要求
            if (type2 != null)
            {
                type2.SetActive(false);
                if (SettingsManager.QuestInfoDic[StaticData.questId].questObjective.Count == 2)
                {
                    type2.SetActive(true);
                    for (int i = 0; i < type2.transform.childCount; i++)
                    {
                        questInfo.Add(type2.transform.GetChild(i).gameObject);
                    }
                }
            }
            //3 三个要求
            if (type3 != null)
            {
                type3.SetActive(false);
                if (SettingsManager.QuestInfoDic[StaticData.questId].questObjective.Count == 3)
                {
                    type3.SetActive(true);
                    for (int i = 0; i < type3.transform.childCount; i++)
                    {
                        questInfo.Add(type3.transform.GetChild(i).gameObject);
                    }
                }
            }

            // The active layout must have exactly as many children as the quest has objectives,
            // because slot i is paired with questObjective[i] and objectiveNumber[i].
            for (int i = 0; i < questInfo.Count; i++)
            {
                int itemID = SettingsManager.QuestInfoDic[StaticData.questId].questObjective[i];
                int count = SettingsManager.QuestInfoDic[StaticData.questId].objectiveNumber[i];
                int temp = StaticData.questItemCountDic[itemID];
                // Progress is capped for display: 7 collected against a requirement of 5 reads 5/5
                // with the finished sprite and mark, while 3 of 5 reads 3/5 with the base sprite.
                if (StaticData.questItemCountDic[itemID] >= count)
                {
                    temp = count;//当达到要求数量时,显示;
                    questInfo[i].transform.Find("ImageBase").gameObject.GetComponent<Image>().sprite
                        = Resources.Load<Sprite>("UI/Quest/Spr_IconFinishBase");
                    questInfo[i].transform.Find("ImageBase_QuestFinish").gameObject.GetComponent<Image>().enabled = true;
                }
                else
                {
                    questInfo[i].transform.Find("ImageBase").gameObject.GetComponent<Image>().sprite
                        = Resources.Load<Sprite>("UI/Quest/Spr_IconBase");
                    questInfo[i].transform.Find("ImageBase_QuestFinish").gameObject.GetComponent<Image>().enabled = false;
                }
                // GetComponentInChildren returns the first Text found under the slot, so the count
                // label must come before any other Text there.
                questInfo[i].GetComponentInChildren<Text>().text = temp + "/" + count;
                questInfo[i].transform.Find("Image_ItemIcon").gameObject.GetComponent<Image>().sprite
                = Resources.Load<Sprite>("UI/Item/" + GameLogic.Instance.GetItemImageNameByID(itemID));
            }
        }
        else
        {
            //所有任务都已经完成
            cleanAllQuest.SetActive(true);
            // Reached when questId is zero or below, as after GetNextQuest finds no follow-up
            // quest, so all three layouts are hidden.
            type1.SetActive(false);
            type2.SetActive(false);
            type3.SetActive(false);
        }
        ShowQuestRewardTips();
        // SetButtonState shows one of the two buttons; the key check below then hides the claim
        // button when questId has no settings entry, overriding a true progress result.
        SetButtonState(GameLogic.Instance.GetQuestRateofProgress());
        if (!SettingsManager.QuestInfoDic.ContainsKey(StaticData.questId))
        {
            button_GetReward.gameObject.SetActive(false);
        }
        // Clears the new-quest indicator now that the quest has been seen, and stores questId
        // under the "questId" key.
        GameLogic.Instance.NewQuestTips(false);
        SaveData.Instance._saveData_one("questId", StaticData.questId);
    }

    /// <summary>
    /// Hides the panel through ViewMgr and restores the GameUI state, which CreateGold requires
    /// before it accepts taps.
    /// </summary>
    void OnClickClose()
    {
        ViewMgr.Instance.HideView(ObjectName._Canvas_Quest);
        StaticData.currentGameState = StaticData.GameState.GameUI;
    }

    //按钮的状态，是否显示“兑换”按钮
    void SetButtonState(bool state)
    {
        // Only one button is visible at a time: a complete quest can only be claimed, and the
        // close button returns after claiming or while the quest is incomplete.
        button_GetReward.gameObject.SetActive(state);
        button_Close.gameObject.SetActive(!state);
    }

    //获取任务奖励
    void OnClickGetReward()
    {
        //根据任务种类,选择奖励产生方式
        int questAwardId = SettingsManager.QuestInfoDic[StaticData.questId].questAwardID;
        // All award fields are read here, before questId is replaced further down; reading them
        // after GetNextQuest would give the next quest's reward.
        int awardNum = SettingsManager.QuestInfoDic[StaticData.questId].questAwardNumber;
        int awardtype = SettingsManager.QuestInfoDic[StaticData.questId].awardType;
        // Type 1 grants by the award item's image name: the coin sprite adds coins, the magic coin
        // sprite adds magic coins, and the push and wall sprites raise the two tool counters and
        // refresh them on the game UI. Any other name grants nothing. Type 2 goes through
        // ExchangeAward, and any other type grants nothing. awardNum is cast to short, so values
        // above 32767 wrap.
        if (awardtype == 1)
        {
            //首先判断是否为金币和魔法币,若果是金币或魔法币则调用exchange的动画产生方式,下落到上方动画栏
            if (GameLogic.Instance.GetItemImageNameByID(questAwardId).CompareTo("Item_Coin_1")==0)
            {
                CalculateTotalCoin.addMagicOrCoin(0, (short)awardNum);
            }
            else if (GameLogic.Instance.GetItemImageNameByID(questAwardId).CompareTo("Item_MagicCoin_1")==0)
            {
                CalculateTotalCoin.addMagicOrCoin(1, (short)awardNum);
            }
            else if (GameLogic.Instance.GetItemImageNameByID(questAwardId).CompareTo("Item_Push") == 0)
            {
                StaticData.movePanelCount += (short)awardNum;
                Canvas_GameUI.Instance.showDaoJuCount(2);
            }
            else if (GameLogic.Instance.GetItemImageNameByID(questAwardId).CompareTo("Item_Wall") == 0)
            {
                StaticData.boardCount += (short)awardNum;
                Canvas_GameUI.Instance.showDaoJuCount(1);
            }
        }
        else if (awardtype == 2)
        {
            ExchangeAward.Instance.showAward(questAwardId,awardNum);
        }
        //统计点击quest完成产生次数数量
        if (SettingsManager.QuestInfoDic.ContainsKey(StaticData.questId))
        {
            // Logs an analytics event named after the finished quest; the key check keeps the
            // indexer from throwing.
            GoogleAnalyticsV4.instance.LogEvent("Quest", "GetReward", SettingsManager.QuestInfoDic[StaticData.questId].questName, 0);
        }
        GameLogic.Instance.FinishQuestTips(false);

        //按钮状态
        button_GetReward.gameObject.SetActive(false);
        button_Close.gameObject.SetActive(true);
        // Turns the new-quest indicator on; Initialize clears it again when the panel is next
        // opened.
        GameLogic.Instance.NewQuestTips(true);

        //移除道具数量
        foreach(var pair in StaticData.questItemCountDic)
        {
            // Deletes the PlayerPrefs entry keyed by each tracked item id. This runs while
            // questItemCountDic still holds the finished quest's items, before questId changes and
            // before ResetQuestList is called.
            PlayerPrefs.DeleteKey(pair.Key.ToString());
        }

        // Must come before the save so the stored id is the follow-up quest, or -1 when the chain
        // ends.
        StaticData.questId = GetNextQuest();
        SaveData.Instance._saveData_one("questId", StaticData.questId);

        ResetQuestList();

        //广告
        if (AdManager.Instance)
        {
            AdManager.Instance.ShowInterstitialAd();
        }

        // Closing comes last, so the ad request and all state updates happen before the panel is
        // hidden.
        OnClickClose();
    }

    //左侧要求物品变化
    void ShowQuestRewardTips()
    {
        // Hides the reward box and title when questId has no settings entry, such as the -1 left
        // after the last quest, instead of indexing a missing key.
        bool state = SettingsManager.QuestInfoDic.ContainsKey(StaticData.questId);
        rewardNumText.transform.parent.gameObject.SetActive(state);
        text_Title.gameObject.SetActive(state);

        if (state)
        {
            rewardNumText.text = " x " + SettingsManager.QuestInfoDic[StaticData.questId].questAwardNumber.ToString();
            rewardItemImage.sprite = Resources.Load<Sprite>("UI/Item/"
                + GameLogic.Instance.GetItemImageNameByID(SettingsManager.QuestInfoDic[StaticData.questId].questAwardID));
            text_Title.text = SettingsManager.QuestInfoDic[StaticData.questId].questName;
        }
        
    }

    //寻找下一个id号
    int GetNextQuest()
    {
        // Returns the key of a quest whose prepositionQuest equals the current id, or -1 if none
        // matches; if several match, the last one in dictionary enumeration order wins. Example:
        // finishing quest 3 while quest 4 lists 3 as its prerequisite returns 4.
        int newID = -1;
        foreach (var pair in SettingsManager.QuestInfoDic)
        {
            if (pair.Value.prepositionQuest == StaticData.questId)
            {
                newID = pair.Key;
            }
        }
        return newID;
    }

    void ResetQuestList()
    {
        // Rebuilds and saves the quest item tracking through GameLogic, after questId has already
        // been moved to the next quest.
        GameLogic.Instance.GetAllQuestItem();
        GameLogic.Instance.SaveAllQuestItem();
    }
}
