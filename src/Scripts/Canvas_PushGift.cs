/*
 * Shows a gift box whose contents Awake chooses from the configured push gifts according to
 * StaticData.PushGiftState, then grants those contents when the box is opened. In state 1 the gift
 * depends on how many days have passed since the last stored reward day, and in state 2 it is a
 * fixed configured entry. If no gift list results, the view closes at once. Icon and count slots
 * are filled index by index from the chosen list. GetDayByTime packs a date into one integer, and
 * Awake decodes the last stored value with the same arithmetic.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Canvas_PushGift : BaseUI {
    public enum PussItemType
    {
        addSelf = 1,
        terrace
    }

    //单例
    static Canvas_PushGift instance;
    public static Canvas_PushGift Instance
    {
        get
        {
            return instance;
        }
    }
    public 	Button button_GiftBoxOpen;
    public 	Button button_GiftBoxClose;
	
	public 	List<Image> itemIcns;
	public 	List<Text> itemNames;
	
    /// <summary>
    /// Starts as a fresh object and is replaced only when a configured entry matches the current
    /// state's rule.
    /// </summary>
    PushGiftInfo info = new PushGiftInfo();

    /// <summary>
    /// Number of whole days between the last stored reward day and today, not counting either of
    /// those two days.
    /// </summary>
    int offDays;
    void Awake()
    {
        // Every slot starts hidden, so only slots matched to gift entries appear.
        for (int i = 0; i < itemIcns.Count; i++)
        {
            itemIcns[i].transform.parent.gameObject.SetActive(false);
        }
        instance = this;
        if (button_GiftBoxOpen != null)
        {
            button_GiftBoxOpen.onClick.AddListener(OnCliclPlayAnimation);
        }
		if(button_GiftBoxClose)
		{
			button_GiftBoxClose.onClick.AddListener(OnClickClose);
		}
		
		
    	if(StaticData.PushGiftState == 1)
		{
			//Give rewards during the offine days.
	        int[] rewardDays = PlayerPrefsX.GetIntArray("rewarddays");
	        // Decodes the last stored day as the inverse of GetDayByTime: dividing by 370 gives
	        // the year, and January 1 plus (remainder - 1) days gives the date. offDays is the gap
	        // minus 1, so a last reward yesterday gives 0 and two days ago gives 1. An empty array
	        // gives 0.
	        int lastIndex = rewardDays.Length-1;
	        if(lastIndex < 0)
	            offDays = 0;
	        else
	            offDays =  (System.DateTime.Today - new System.DateTime(rewardDays[lastIndex] / 370, 1, 1).AddDays(rewardDays[lastIndex] % 370 - 1)).Days - 1;
			
			// Entries with offDays 0 are skipped. Every other entry whose threshold is within
			// offDays overwrites info, so the last match in enumeration order wins.
			foreach (var item in SettingsManager.PushGiftInfoDic)
	        {
	            if (item.Value.offDays == 0)
	            {
	                continue;
	            }
	            if (item.Value.offDays <= offDays)
	            {
	                info = item.Value;
	            }
	
	        }
		}else if(StaticData.PushGiftState == 2)
		{
			//pop up the results of the  full configuration
	        foreach (var item in SettingsManager.PushGiftInfoDic)
	        {
	            // If several entries share Id 8, the last one enumerated wins.
	            if (item.Value.Id == 8)
	            {
	                info = item.Value;
	            }					
	        }
		}

        if (info != null && info.giftList != null)
        {
            // itemIcns and itemNames must hold at least as many slots as the gift list has
            // entries, because they are indexed directly. Sprites load from UI/Item/ by item ID,
            // and a count of 3 shows as x3.
            for (int i = 0; i < info.giftList.Count; i++)
            {
                itemIcns[i].transform.parent.gameObject.SetActive(true);
            }
            for (int i = 0; i < info.giftList.Count; i++)
            {
                itemIcns[i].sprite = Resources.Load<Sprite>("UI/Item/" + info.giftList[i].itemId);
            }
			
            for (int i = 0; i < info.giftList.Count; i++)
            {
                itemNames[i].text = "x"+info.giftList[i].itemNumber;
            }
        }
        else
        {
            OnClickClose();
        }
        
    }
	void OnEnable()
	{
		StaticData.currentGameState = StaticData.GameState.PushGift;
	}
    void OnCliclPlayAnimation()
    {
        if (info != null && info.giftList != null)
        {
            // Starts the OpenBox animation and grants every gift entry in the same call.
            Animator anim = this.gameObject.GetComponent<Animator>();
			anim.SetBool("OpenBox", true);
			
			//Give the rewards
            foreach (var item in info.giftList)
            {
                // addSelf items change local counters directly. Coins use code 0 and magic coins
                // code 1 with CalculateTotalCoin. Push and wall items add to the StaticData counts
                // and refresh the GameUI display for slot 2 or 1. Amounts are cast to short, and
                // item IDs matching none of the four are ignored.
                if (item.itemType == (int)PussItemType.addSelf)
                {
                    if (item.itemId =="Item_Coin" )
                    {
                        CalculateTotalCoin.addMagicOrCoin(0, (short)item.itemNumber);
                    }
                    else if (item.itemId == "Item_MagicCoin")
                    {
                        CalculateTotalCoin.addMagicOrCoin(1, (short)item.itemNumber);
                    }
                    else if (item.itemId == "Item_Push")
                    {
                        StaticData.movePanelCount += (short)item.itemNumber;
                        Canvas_GameUI.Instance.showDaoJuCount(2);
                    }
                    else if (item.itemId == "Item_Wall")
                    {
                        StaticData.boardCount += (short)item.itemNumber;
                        Canvas_GameUI.Instance.showDaoJuCount(1);
                    }

                }
                else if (item.itemType == (int)PussItemType.terrace)
                {
                	// terrace items go through ExchangeAward, which converts the item ID string to
                	// its own ID before showing the award.
                	ExchangeAward.Instance.showAward(ExchangeAward.Instance.ObjectNameGetItemId(item.itemId), item.itemNumber);
                }
                
            }

            //Analytics
            GoogleAnalyticsV4.instance.LogEvent("Gift", "Push", info.name, 0);
        }
        else
        {
            OnClickClose();
        }

    }
	void OnClickClose()
	{
		ViewMgr.Instance.HideView(ObjectName._Canvas_PushGift);
		StaticData.currentGameState = StaticData.GameState.GameUI;
	}

    /// <summary>
    /// Today's day value in the same encoding that Awake decodes from rewarddays.
    /// </summary>
    public int GetToday()
    {
        return GetDayByTime(System.DateTime.Now);
    }
    int GetDayByTime(System.DateTime date)
    {
        // DayOfYear never exceeds 366, so the year and the day stay recoverable by division and
        // remainder by 370.
        var day = date.Year * 370 + date.DayOfYear;
        return day;
    }
}
