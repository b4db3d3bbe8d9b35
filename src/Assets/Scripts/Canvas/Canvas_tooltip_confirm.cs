/*
 * Runs a purchase confirmation popup: it shows an offer, checks whether the player can pay, and on
 * confirm spends currency and grants the item. Callers set StaticData.daoJuType, tooltipType and
 * ShopItemType before the view is shown. OnShow then calls _init, which reads those selectors to
 * choose the sprite, the text and which buttons appear. Clicking confirm applies the purchase
 * branch for the same tooltipType, then switches the popup to a result layout that shows only
 * _btn_confirm1. That button and cancel hide the view and reset the selectors. Awake must run
 * first, because it finds and caches every control that the other methods use.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class Canvas_tooltip_confirm : BaseUI
{
    /// <summary>
    /// Assigned in Awake, so it stays null until an instance has woken; if there are several
    /// instances, the last one to wake is the one stored.
    /// </summary>
    private static Canvas_tooltip_confirm mInstance;

    public static Canvas_tooltip_confirm Instance
    {
        get
        {
            return mInstance;
        }
    }

    /// <summary>
    /// Used only as a gate in Awake: the remaining controls are looked up only when this background
    /// is found.
    /// </summary>
    private Transform _tooltip_Bg;
    /// <summary>
    /// The offer image. Its own Image component and its child objects (daoju_trans) are switched on
    /// and off separately.
    /// </summary>
    private Image _daoju;
    /// <summary>
    /// Parent of the digit transforms collected into number_trans, which are used to draw a price
    /// as sprites.
    /// </summary>
    private Image _numberBg;
    /// <summary>
    /// Performs the purchase. _btn_confirm1 only dismisses the popup, and appears alone in the
    /// shortage and result layouts.
    /// </summary>
    private Button _btn_confirm;
    private Button _btn_confirm1;
    private Button _btn_cancel;
    /// <summary>
    /// Message image whose sprite is picked from InitResources.tooltipMsgs for the shortage and
    /// result layouts.
    /// </summary>
    private Image _coin_Insufficient;
    /// <summary>
    /// Not looked up in Awake, so it must be assigned from outside the class.
    /// </summary>
    public Text _text;

    /// <summary>
    /// Filled once in Awake from _numberBg's children, in hierarchy order, and passed to
    /// ChangeNumberToSprite as the digit slots.
    /// </summary>
    List<Transform> number_trans = new List<Transform>();
    List<Transform> daoju_trans = new List<Transform>();


    string[] mFindGameobjectNames = new string[]
    {
           ObjectName._tooltip_tooltip_bg,
    };
    /// <summary>
    /// Awake matches found objects by position in this array (index 0 maps to _daoju, through index
    /// 5 to _coin_Insufficient), so reordering the entries would put controls into the wrong
    /// fields.
    /// </summary>
    string[] mFindGameobjectNames1 = new string[]
    {
          ObjectName._tooltip_daoju,
          ObjectName._tooltip_numberBg,
          ObjectName._tooltip_btn_confirm,
          ObjectName._tooltip_btn_confirm1,
          ObjectName._tooltip_btn_cancel,
          ObjectName._tooltip_Coin_Insufficient,
    };
    /// <summary>
    /// Registers the singleton, then resolves the controls in two passes. The background is found
    /// first, and the offer controls are searched only if it exists.
    /// </summary>
    void Awake()
    {
        mInstance = this;

        List<Transform> cachedTrans = new List<Transform>();
        // The helper collects the named transforms into cachedTrans, and each result is then
        // matched back to a name by string comparison.
        CommonUtil.GetTransformInChild(new List<string>(mFindGameobjectNames), CachedTransform, ref cachedTrans);

        for (int i = 0; i < cachedTrans.Count; i++)
        {
            if (cachedTrans[i].name.CompareTo(mFindGameobjectNames[0]) == 0)
            {
               _tooltip_Bg = cachedTrans[0];
            }
        }

        // Unity objects convert to false when null or destroyed. Without the background, every
        // control field stays null.
        if(_tooltip_Bg)
        {
            List<Transform> cachedTrans1 = new List<Transform>();
            CommonUtil.GetTransformInChild(new List<string>(mFindGameobjectNames1), CachedTransform, ref cachedTrans1);

            // Each found transform is tested against the names in order, and the first matching
            // name takes it. A name that matches nothing leaves its field null.
            for (int i = 0; i < cachedTrans1.Count; i++)
            {
                if (cachedTrans1[i].name.CompareTo(mFindGameobjectNames1[0]) == 0)
                {
                    _daoju = cachedTrans1[i].GetComponent<Image>();
                }
                else if (cachedTrans1[i].name.CompareTo(mFindGameobjectNames1[1]) == 0)
                {
                    _numberBg = cachedTrans1[i].GetComponent<Image>();
                }
                else if (cachedTrans1[i].name.CompareTo(mFindGameobjectNames1[2]) == 0)
                {
                    _btn_confirm = cachedTrans1[i].GetComponent<Button>();  
                }
                else if (cachedTrans1[i].name.CompareTo(mFindGameobjectNames1[3]) == 0)
                {
                    _btn_confirm1 = cachedTrans1[i].GetComponent<Button>();
                }
                else if (cachedTrans1[i].name.CompareTo(mFindGameobjectNames1[4]) == 0)
                {
                    _btn_cancel = cachedTrans1[i].GetComponent<Button>();
                }
                else if (cachedTrans1[i].name.CompareTo(mFindGameobjectNames1[5]) == 0)
                {
                    _coin_Insufficient = cachedTrans1[i].GetComponent<Image>();
                }
         
            }
            // Listeners are added once, here, so showing the popup again does not add duplicate
            // handlers. Buttons that were not found get no listener.
            if (_btn_cancel)
            {
                _btn_cancel.onClick.AddListener(OnClickCancel);
            }
            if (_btn_confirm)
            {
                _btn_confirm.onClick.AddListener(OnClickConfirm);
            }
            if (_btn_confirm1)
            {
                _btn_confirm1.onClick.AddListener(OnClickConfirm1);
            }
            if (_numberBg)
            {
                // Children are captured only once. Digit objects added under _numberBg later are
                // not in number_trans.
                for (int j = 0; j < _numberBg.transform.childCount; j++)
                {
                    number_trans.Add(_numberBg.transform.GetChild(j));
                }
            }

        }
        // _daoju is only assigned inside the block above, so this runs only when the background
        // was found.
        if (_daoju)
        {
            for (int z = 0; z < _daoju.transform.childCount; z++)
            {
                daoju_trans.Add(_daoju.transform.GetChild(z));
            }
      
            // The offer image starts hidden, and _init enables it for the offers that need it.
            _daoju.enabled = false;

        }
    }




    /// <summary>
    /// Dismisses the popup and clears daoJuType and tooltipType so the next show starts clean.
    /// ShopItemType is left as it was.
    /// </summary>
    private void OnClickConfirm1()
    {
        ViewMgr.Instance.HideView(ObjectName._canvas_tooltip_confirm);
        PlayerAnimator.Instance._playAnger();
        StaticData.daoJuType = 0;
        StaticData.tooltipType = 0;
    }
    /// <summary>
    /// Switches the popup to the result layout first, then applies the purchase chosen by
    /// tooltipType, then resets the selectors. The first argument of addMagicOrCoin pairs 1 with
    /// currentTotalMagicCoin and 0 with currentTotalCoins, as the checks in _init and the refreshed
    /// displays show.
    /// </summary>
    private void OnClickConfirm()
    {       
        // The game state stays tooltipConfirm while the result is on screen, and OnHide returns it
        // to GameUI.
        StaticData.currentGameState = StaticData.GameState.tooltipConfirm;

        HideDaoJu_Number(false);
        _daoju.enabled = false;
        _numberBg.gameObject.SetActive(false);
        _coin_Insufficient.enabled = true;

        _btn_cancel.gameObject.SetActive(false);
        _btn_confirm.gameObject.SetActive(false);
        // In the result layout only the dismiss button is visible, so confirm cannot be pressed
        // again for the same offer.
        _btn_confirm1.gameObject.SetActive(true);
        _coin_Insufficient.sprite = InitResources.Instance.tooltipMsgs[3];

        // Type 1 charges payMagicCoinCount, adds one to boardCount and persists it, refreshes both
        // counters, then calls Board.MoveUp for immediate effect.
        if (StaticData.tooltipType == 1)
        {
            CalculateTotalCoin.addMagicOrCoin(1, -StaticConstant.payMagicCoinCount);
            StaticData.boardCount++;
            SaveData.Instance._saveData_one("boardCount", StaticData.boardCount);
            Canvas_GameUI.Instance.showDaoJuCount(1);
            Canvas_GameUI.Instance.showMagicCoinNumber(StaticData.currentTotalMagicCoin);
            Board.Instance.MoveUp();
            GoogleAnalyticsV4.instance.LogEvent("Buy", "Buyclick", "buyWallEd", 0);
            PlayerAnimator.Instance.playAttack(17);

        }
        else if (StaticData.tooltipType == 2)
        {
            CalculateTotalCoin.addMagicOrCoin(1, -StaticConstant.payMagicCoinCount);
            // Type 2 adds one to movePanelCount and persists it, as type 1 does with boardCount.
            StaticData.movePanelCount++;
            SaveData.Instance._saveData_one("movePanelCount", StaticData.movePanelCount);
            Canvas_GameUI.Instance.showDaoJuCount(2);
            Canvas_GameUI.Instance.showMagicCoinNumber(StaticData.currentTotalMagicCoin);

            StaticData.isMoreMovePanelLength = true;
            // Adds to the remaining time, so purchases stack: two confirms in a row add 20.
            StaticData.movePanelTime += 10;
            PlayerAnimator.Instance.playAttack(18);

            GoogleAnalyticsV4.instance.LogEvent("Buy", "Buyclick", "buyPushEd", 0);
            AudioManager.Instance.PlayAudio(19, transform.position, 100);
        }
        else if (StaticData.tooltipType == 3)
        {
            CalculateTotalCoin.addMagicOrCoin(1, -StaticConstant.payMagicCoinCount);
            Canvas_GameUI.Instance.showMagicCoinNumber(StaticData.currentTotalMagicCoin);
            // Like movePanelTime, the basket time accumulates, 15 per purchase. This branch saves
            // no counter and only refreshes the magic coin display.
            StaticData.basketTime += 15;
            StaticData.isBasketScale = true;
            PlayerAnimator.Instance.playAttack(19);
            AudioManager.Instance.PlayAudio(20, transform.position, 4f);
        }
        else if (StaticData.tooltipType == 4)
        {
            // Type 4 converts currency: it removes payCoinCount from currency 0 and adds
            // payMagicToCoin to currency 1.
            CalculateTotalCoin.addMagicOrCoin(0, -StaticConstant.payCoinCount);
            CalculateTotalCoin.addMagicOrCoin(1, StaticConstant.payMagicToCoin);
            GoogleAnalyticsV4.instance.LogEvent("Buy", "Buyclick", "buyMagicCoinEd", 0);

        }
        else if (StaticData.tooltipType == (int)e_tooltipType.eTooltip_BuyingCoin)
        {
            // ShopItemType indexes the parallel arrays ShopItemSellingprice and
            // ShopItemSellNumber. _init uses the same index to build its text, so the shown and
            // charged amounts agree. Amounts are cast to short, so they must fit in -32768..32767.
            CalculateTotalCoin.addMagicOrCoin(0, (short)(-CommonConfig.ShopItemSellingprice[StaticData.ShopItemType]));
            CalculateTotalCoin.addMagicOrCoin(1, (short)CommonConfig.ShopItemSellNumber[StaticData.ShopItemType]);
            Canvas_ShopNew.Instance.showCoinNumber((int)e_tooltipType.eTooltip_BuyingCoin, StaticData.currentTotalCoins);

            // The analytics label depends on ShopItemType 0 to 5; any other value logs no event.
            if(StaticData.ShopItemType==0)
            {
                GoogleAnalyticsV4.instance.LogEvent("Buy", "Buyclick", "buyMagicCoinEd001", 0);
            }
            if (StaticData.ShopItemType == 1)
            {
                GoogleAnalyticsV4.instance.LogEvent("Buy", "Buyclick", "buyMagicCoinEd010", 0);
            }
            if (StaticData.ShopItemType == 2)
            {
                GoogleAnalyticsV4.instance.LogEvent("Buy", "Buyclick", "buyMagicCoinEd020", 0);
            }
            if (StaticData.ShopItemType == 3)
            {
                GoogleAnalyticsV4.instance.LogEvent("Buy", "Buyclick", "buyMagicCoinEd050", 0);
            }
            if (StaticData.ShopItemType == 4)
            {
                GoogleAnalyticsV4.instance.LogEvent("Buy", "Buyclick", "buyMagicCoinEd100", 0);
            }
            if (StaticData.ShopItemType == 5)
            {
                GoogleAnalyticsV4.instance.LogEvent("Buy", "Buyclick", "buyMagicCoinEd200", 0);
            }


        }
        else if (StaticData.tooltipType == (int)e_tooltipType.eTooltip_BuyingMagicCoin)
        {

            // For items 0 to 4, each branch deducts ShopItemSellingprice_2 at that index and
            // stores DateTime.Now, local time, in StaticData. It persists that time as six
            // separate saved values, Year through Second, under Item1 to Item5 keys. Items 0 to 2
            // also increment and save a counter, and items 3 and 4 spawn a pooled object.
            if (StaticData.ShopItemType == 0)
            {
              StaticData.movePanelCount++;
              SaveData.Instance._saveData_one("movePanelCount", StaticData.movePanelCount);
              CalculateTotalCoin.addMagicOrCoin(1, (short)(-CommonConfig.ShopItemSellingprice_2[StaticData.ShopItemType]));
              Canvas_GameUI.Instance.showDaoJuCount(2);
              // Keeps the purchase time in memory and writes it out field by field, so the saved
              // keys carry the time even without a single date value.
              StaticData.MagicCoinShopItem1 = DateTime.Now;
              SaveData.Instance._saveData_one("Item1BuyTimeYear", StaticData.MagicCoinShopItem1.Year);
              SaveData.Instance._saveData_one("Item1BuyTimeMonth", StaticData.MagicCoinShopItem1.Month);
              SaveData.Instance._saveData_one("Item1BuyTimeDay", StaticData.MagicCoinShopItem1.Day);
              SaveData.Instance._saveData_one("Item1BuyTimeHour", StaticData.MagicCoinShopItem1.Hour);
              SaveData.Instance._saveData_one("Item1BuyTimeMinute", StaticData.MagicCoinShopItem1.Minute);
              SaveData.Instance._saveData_one("Item1BuyTimeSecond", StaticData.MagicCoinShopItem1.Second);
              GoogleAnalyticsV4.instance.LogEvent("Buy", "Buyclick", "buyPushEdMagic", 0);

            }
            else if (StaticData.ShopItemType == 1)
            {
              StaticData.boardCount++;
              SaveData.Instance._saveData_one("boardCount", StaticData.boardCount);
              CalculateTotalCoin.addMagicOrCoin(1, (short)(-CommonConfig.ShopItemSellingprice_2[StaticData.ShopItemType]));
              Canvas_GameUI.Instance.showDaoJuCount(1);
              StaticData.MagicCoinShopItem2 = DateTime.Now;
              SaveData.Instance._saveData_one("Item2BuyTimeYear", StaticData.MagicCoinShopItem2.Year);
              SaveData.Instance._saveData_one("Item2BuyTimeMonth", StaticData.MagicCoinShopItem2.Month);
              SaveData.Instance._saveData_one("Item2BuyTimeDay", StaticData.MagicCoinShopItem2.Day);
              SaveData.Instance._saveData_one("Item2BuyTimeHour", StaticData.MagicCoinShopItem2.Hour);
              SaveData.Instance._saveData_one("Item2BuyTimeMinute", StaticData.MagicCoinShopItem2.Minute);
              SaveData.Instance._saveData_one("Item2BuyTimeSecond", StaticData.MagicCoinShopItem2.Second);
              GoogleAnalyticsV4.instance.LogEvent("Buy", "Buyclick", "buyWallEdMagic", 0);
            }
            else if (StaticData.ShopItemType == 2)
            {
              StaticData.turntableCount++;
              SaveData.Instance._saveData_one("turntableCount", StaticData.turntableCount);
              CalculateTotalCoin.addMagicOrCoin(1, (short)(-CommonConfig.ShopItemSellingprice_2[StaticData.ShopItemType]));
              StaticData.MagicCoinShopItem3 = DateTime.Now;
              SaveData.Instance._saveData_one("Item3BuyTimeYear", StaticData.MagicCoinShopItem3.Year);
              SaveData.Instance._saveData_one("Item3BuyTimeMonth", StaticData.MagicCoinShopItem3.Month);
              SaveData.Instance._saveData_one("Item3BuyTimeDay", StaticData.MagicCoinShopItem3.Day);
              SaveData.Instance._saveData_one("Item3BuyTimeHour", StaticData.MagicCoinShopItem3.Hour);
              SaveData.Instance._saveData_one("Item3BuyTimeMinute", StaticData.MagicCoinShopItem3.Minute);
              SaveData.Instance._saveData_one("Item3BuyTimeSecond", StaticData.MagicCoinShopItem3.Second);
              GoogleAnalyticsV4.instance.LogEvent("Buy", "Buyclick", "buyWheelMagic", 0);

            }
            else if (StaticData.ShopItemType == 3)
            {
                // Spawns from the pool at a random point with x in -1..1, y in 4..6 and z in
                // 5.8..6.
                MyPool.GetObject("Item_Slot", new LoadCallback(new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(4f, 6f), UnityEngine.Random.Range(5.8f, 6f))), 0);
                CalculateTotalCoin.addMagicOrCoin(1, (short)(-CommonConfig.ShopItemSellingprice_2[StaticData.ShopItemType]));
                StaticData.MagicCoinShopItem4 = DateTime.Now;
                SaveData.Instance._saveData_one("Item4BuyTimeYear", StaticData.MagicCoinShopItem4.Year);
                SaveData.Instance._saveData_one("Item4BuyTimeMonth", StaticData.MagicCoinShopItem4.Month);
                SaveData.Instance._saveData_one("Item4BuyTimeDay", StaticData.MagicCoinShopItem4.Day);
                SaveData.Instance._saveData_one("Item4BuyTimeHour", StaticData.MagicCoinShopItem4.Hour);
                SaveData.Instance._saveData_one("Item4BuyTimeMinute", StaticData.MagicCoinShopItem4.Minute);
                SaveData.Instance._saveData_one("Item4BuyTimeSecond", StaticData.MagicCoinShopItem4.Second);
                GoogleAnalyticsV4.instance.LogEvent("Buy", "Buyclick", "buySlotMagic", 0);

            }
            else if (StaticData.ShopItemType == 4)
            {
                MyPool.GetObject("Item_Box", new LoadCallback(new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(4f, 6f), UnityEngine.Random.Range(5.8f, 6f))), 0);
                CalculateTotalCoin.addMagicOrCoin(1, (short)(-CommonConfig.ShopItemSellingprice_2[StaticData.ShopItemType]));
                Canvas_GameUI.Instance.showDaoJuCount(1);
                StaticData.MagicCoinShopItem5 = DateTime.Now;
                SaveData.Instance._saveData_one("Item5BuyTimeYear", StaticData.MagicCoinShopItem5.Year);
                SaveData.Instance._saveData_one("Item5BuyTimeMonth", StaticData.MagicCoinShopItem5.Month);
                SaveData.Instance._saveData_one("Item5BuyTimeDay", StaticData.MagicCoinShopItem5.Day);
                SaveData.Instance._saveData_one("Item5BuyTimeHour", StaticData.MagicCoinShopItem5.Hour);
                SaveData.Instance._saveData_one("Item5BuyTimeMinute", StaticData.MagicCoinShopItem5.Minute);
                SaveData.Instance._saveData_one("Item5BuyTimeSecond", StaticData.MagicCoinShopItem5.Second);
                GoogleAnalyticsV4.instance.LogEvent("Buy", "Buyclick", "buyPrizeMagic", 0);

            }

            // Refreshes the shop's magic coin display once, after whichever item branch ran.
            Canvas_ShopNew.Instance.showCoinNumber((int)e_tooltipType.eTooltip_BuyingMagicCoin, StaticData.currentTotalMagicCoin);
        }
     else if (StaticData.tooltipType == (int)e_tooltipType.eTooltip_BuyingBlueDiamond)
      {
        // The blue diamond balance is kept through GetShareValue, defaulting to 0, and is read
        // again here instead of relying on the check in _init. For example, a balance of 5 and a
        // price of 3 give jewelChange 2, which is stored; a balance of 2 gives -1, and the method
        // returns.
        int jewel = 0;
        jewel = GoogleAnalyticsV4.instance.GetShareValue(CommonConfig.BlueDiamondName, 0);
        int jewelChange = jewel - CommonConfig.ShopItemSellingprice_3[StaticData.ShopItemType];
        if (jewelChange < 0)
        {
          // Returning here skips the reset below, so the selectors keep their values and _text is
          // not changed, while the result layout set above stays on screen.
          return;
        }
        // The new balance is written before any item is granted.
        GoogleAnalyticsV4.instance.SetShareValue(CommonConfig.BlueDiamondName, jewelChange);

        if (StaticData.ShopItemType == 0)
        {
          StaticData.movePanelCount++;
          SaveData.Instance._saveData_one("movePanelCount", StaticData.movePanelCount);
          Canvas_GameUI.Instance.showDaoJuCount(2);
          GoogleAnalyticsV4.instance.LogEvent("Buy", "Buyclick", "buyPushEdDiamond", 0);
        }
        else if (StaticData.ShopItemType == 1)
        {
          StaticData.boardCount++;
          SaveData.Instance._saveData_one("boardCount", StaticData.boardCount);
          Canvas_GameUI.Instance.showDaoJuCount(1);
          GoogleAnalyticsV4.instance.LogEvent("Buy", "Buyclick", "buyWallEdDiamond", 0);
        }
        else if (StaticData.ShopItemType == 2)
        {
          StaticData.turntableCount++;
          SaveData.Instance._saveData_one("turntableCount", StaticData.turntableCount);
          GoogleAnalyticsV4.instance.LogEvent("Buy", "Buyclick", "buyWheelDiamond", 0);
        }
        else if (StaticData.ShopItemType == 3)
        {
            // Items 3 and 4 spawn a pooled object at the same random ranges as the magic coin
            // shop. The balance has already been paid above, so nothing else is deducted.
            MyPool.GetObject("Item_Slot", new LoadCallback(new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(4f, 6f), UnityEngine.Random.Range(5.8f, 6f))), 0);
            GoogleAnalyticsV4.instance.LogEvent("Buy", "Buyclick", "buySlotDiamond", 0);
        }
        else if (StaticData.ShopItemType == 4)
        {
            MyPool.GetObject("Item_Box", new LoadCallback(new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(4f, 6f), UnityEngine.Random.Range(5.8f, 6f))), 0);
            GoogleAnalyticsV4.instance.LogEvent("Buy", "Buyclick", "buyPrizeDiamond", 0);
        }

        // Passes the computed balance straight to the shop display instead of reading it again.
        Canvas_ShopNew.Instance.showCoinNumber((int)e_tooltipType.eTooltip_BuyingBlueDiamond, jewelChange);
      }
            else if(StaticData.tooltipType == (int)e_tooltipType.eTooltip_BuyingGreenDiamond)
            {

            }
            
        // Clearing all three selectors makes the next show depend only on what the caller sets.
        StaticData.daoJuType = 0;
        StaticData.tooltipType = 0;
        StaticData.ShopItemType = 0;

        // Written after every branch, so it replaces whatever text _init showed.
        _text.text = CommonConfig.BuyOk;
    }
    /// <summary>
    /// Hides the popup without spending anything, clears daoJuType and tooltipType, and plays the
    /// same animation as dismissing.
    /// </summary>
    private void OnClickCancel()
    {
        ViewMgr.Instance.HideView(ObjectName._canvas_tooltip_confirm);
        StaticData.daoJuType = 0;
        StaticData.tooltipType = 0;
        PlayerAnimator.Instance._playAnger();
    }
    /// <summary>
    /// Starts with all buttons and the digit background hidden. This needs the controls that Awake
    /// found.
    /// </summary>
    public override void OnInitUI()
    {
        _btn_confirm1.gameObject.SetActive(false);
        _btn_cancel.gameObject.SetActive(false);
        _btn_confirm.gameObject.SetActive(false);
        _numberBg.gameObject.SetActive(false);

    }

    /// <summary>
    /// Builds the layout from the selectors, then marks the game as showing a message popup.
    /// </summary>
    public override void OnShow()
    {
        
        _init();
        StaticData.currentGameState = StaticData.GameState.messagetooltip;

    }

    /// <summary>
    /// Restores the GameUI state and hides every button, so each show starts with no buttons until
    /// _init turns some on.
    /// </summary>
    public override void OnHide()
    {
        StaticData.currentGameState = StaticData.GameState.GameUI;

        _btn_confirm1.gameObject.SetActive(false);
        _btn_cancel.gameObject.SetActive(false);
        _btn_confirm.gameObject.SetActive(false);
        _numberBg.gameObject.SetActive(false);
    }

    public override void OnDestroy()
    {
    }

    /// <summary>
    /// Toggles only the children of _daoju; the image's own enabled flag is set separately by the
    /// callers. Passing true shows the children.
    /// </summary>
    void HideDaoJu_Number(bool isShow)
    {
        for (int i = 0; i < daoju_trans.Count; i++)
        {
            daoju_trans[i].gameObject.SetActive(isShow);
        }
    }

    /// <summary>
    /// Chooses a layout from the selectors. daoJuType is checked first: 1 covers tooltipTypes 1 to
    /// 3, priced at payMagicCoinCount, and 2 covers type 4, priced at payCoinCount. Otherwise
    /// tooltipType selects a shop layout priced by ShopItemType. Each case shows either the offer,
    /// with cancel and confirm, or a shortage message with only _btn_confirm1.
    /// </summary>
    public void _init()
    {
        if (StaticData.daoJuType == 1)
        {
      
            // Uses >=, so a balance exactly equal to the price can pay; for example, 10 against a
            // price of 10 shows the offer.
            if (StaticData.currentTotalMagicCoin >= StaticConstant.payMagicCoinCount)
            {
                if (StaticData.tooltipType == 1)
                {
                    // Types 1 and 2 activate the _daoju object but keep its Image disabled. Type 3
                    // enables the Image and draws the price digits instead.
                    _daoju.enabled = false;
                    _daoju.gameObject.SetActive(true);
                    HideDaoJu_Number(false);

                    _btn_cancel.gameObject.SetActive(true);
                    _btn_confirm.gameObject.SetActive(true);
                    _coin_Insufficient.enabled =false;
                    _daoju.sprite = InitResources.Instance.daojuSprites[0];
                    _text.text = CommonConfig.BuyWall;
                }
                else if (StaticData.tooltipType == 2)
                {
                    _daoju.enabled = false;
                    _daoju.gameObject.SetActive(true);
                    HideDaoJu_Number(false);

                    _btn_cancel.gameObject.SetActive(true);
                    _btn_confirm.gameObject.SetActive(true);
                    _coin_Insufficient.enabled = false;
                    _daoju.sprite = InitResources.Instance.daojuSprites[1];
                    _text.text = CommonConfig.BuyPush;
                }
                else if (StaticData.tooltipType == 3)
                {
                    _daoju.enabled = true;
                    HideDaoJu_Number(false);
                    _coin_Insufficient.enabled = false;

                    _btn_cancel.gameObject.SetActive(true);
                    _btn_confirm.gameObject.SetActive(true);
                    _daoju.sprite = InitResources.Instance.daojuSprites[2];
                    // Writes payMagicCoinCount into the digit slots collected in Awake, using
                    // numberSprites6.
                    CommonUtil.ChangeNumberToSprite(InitResources.Instance.numberSprites6, number_trans, StaticConstant.payMagicCoinCount);

                }

            }
            else
            {

                // Shortage layout: it shows the message image with tooltipMsgs[0] and only the
                // dismiss button. The coin shortage below uses tooltipMsgs[2], and the shop
                // shortages use tooltipMsgs[3].
                HideDaoJu_Number(false);
                _daoju.enabled = false;
                _coin_Insufficient.enabled = true;

                _btn_confirm1.gameObject.SetActive(true);
                _coin_Insufficient.sprite = InitResources.Instance.tooltipMsgs[0];
                _text.text = CommonConfig.Need;

            }
    

        }
        else if (StaticData.daoJuType == 2)
        {
            if (StaticData.currentTotalCoins >= StaticConstant.payCoinCount)
            {
                if (StaticData.tooltipType == 4)
                {
                    _daoju.enabled = true;
                    // The conversion offer is the only layout in _init that shows _daoju's child
                    // objects.
                    HideDaoJu_Number(true);

                    _btn_cancel.gameObject.SetActive(true);
                    _btn_confirm.gameObject.SetActive(true);
                    _coin_Insufficient.enabled = false;
                    _daoju.sprite = InitResources.Instance.daojuSprites[3];
                    _text.text = CommonConfig.BuyMagic;
                }

            }
            else
            {
                HideDaoJu_Number(false);
                _daoju.enabled = false;
                _coin_Insufficient.enabled = true;

                _btn_confirm1.gameObject.SetActive(true);
                _coin_Insufficient.sprite = InitResources.Instance.tooltipMsgs[2];
                _text.text = CommonConfig.MagicNeed;
            }
        }
        else if (StaticData.tooltipType == (int)e_tooltipType.eTooltip_BuyingCoin)
        {
            // ShopItemType must be a valid index of the price array, otherwise the lookup throws
            // IndexOutOfRangeException.
            if (StaticData.currentTotalCoins >= CommonConfig.ShopItemSellingprice[StaticData.ShopItemType])
            {
                _daoju.enabled = true;
                HideDaoJu_Number(false);

                _btn_cancel.gameObject.SetActive(true);
                _btn_confirm.gameObject.SetActive(true);
                _coin_Insufficient.enabled = false;
                _daoju.sprite = InitResources.Instance.daojuSprites[3];
                _text.text = CommonConfig.ShopItemSellingprice[StaticData.ShopItemType].ToString() +  "Coins for " + CommonConfig.ShopItemSellNumber[StaticData.ShopItemType].ToString() + " Special Coins.";
            }
            else
            {
                HideDaoJu_Number(false);
                _daoju.enabled = false;
                _coin_Insufficient.enabled = true;

                _btn_confirm1.gameObject.SetActive(true);
                _coin_Insufficient.sprite = InitResources.Instance.tooltipMsgs[3];
                _text.text = "Out of Coins";
            }
        }
   else if(StaticData.tooltipType == (int)e_tooltipType.eTooltip_BuyingMagicCoin)
            {
      // Same shape as the coin shop, but priced from ShopItemSellingprice_2 and checked against
      // the magic coin balance.
      if (StaticData.currentTotalMagicCoin >= CommonConfig.ShopItemSellingprice_2[StaticData.ShopItemType])
      {
        _daoju.enabled = true;
        HideDaoJu_Number(false);

        _btn_cancel.gameObject.SetActive(true);
        _btn_confirm.gameObject.SetActive(true);
        _coin_Insufficient.enabled = false;
        // The sprite is loaded by path from "UI/Item/" plus the item's image name. Resources.Load
        // returns null when no asset matches that path.
        _daoju.sprite = Resources.Load<Sprite>("UI/Item/" + CommonConfig.MagicCoinShopItemImageName[StaticData.ShopItemType]);
        // For example, a price of 30 and an item name N produce "30 Special Coins for 1 N.".
        _text.text = CommonConfig.ShopItemSellingprice_2[StaticData.ShopItemType].ToString() + " Special Coins for 1 " + CommonConfig.MagicCoinShopItemName[StaticData.ShopItemType] + ".";
      }
      else
      {
        HideDaoJu_Number(false);
        _daoju.enabled = false;
        _coin_Insufficient.enabled = true;

        _btn_confirm1.gameObject.SetActive(true);
        _coin_Insufficient.sprite = InitResources.Instance.tooltipMsgs[3];
        _text.text = "Out of Special Coins";
      }
    }
     else if (StaticData.tooltipType == (int)e_tooltipType.eTooltip_BuyingBlueDiamond)
      {
        int jewel = 0;
        // Reads the balance the same way as OnClickConfirm. Here it only picks the layout, and
        // confirm checks the balance again before spending.
        jewel = GoogleAnalyticsV4.instance.GetShareValue(CommonConfig.BlueDiamondName, 0);
        if (jewel >= CommonConfig.ShopItemSellingprice_3[StaticData.ShopItemType])
        {
          _daoju.enabled = true;
          HideDaoJu_Number(false);

          _btn_cancel.gameObject.SetActive(true);
          _btn_confirm.gameObject.SetActive(true);
          _coin_Insufficient.enabled = false;
          _daoju.sprite = Resources.Load<Sprite>("UI/Item/" + CommonConfig.BlueDiamondShopItemImageName[StaticData.ShopItemType]);
          _text.text = CommonConfig.ShopItemSellingprice_3[StaticData.ShopItemType].ToString() + " Blue Diamonds for 1 " + CommonConfig.BlueDiamondShopItemName[StaticData.ShopItemType] + ".";
        }
        else
        {
          HideDaoJu_Number(false);
          _daoju.enabled = false;
          _coin_Insufficient.enabled = true;

          _btn_confirm1.gameObject.SetActive(true);
          _coin_Insufficient.sprite = InitResources.Instance.tooltipMsgs[3];
          _text.text = "Out of Blue Diamonds";
        }
      }
            else if (StaticData.tooltipType == (int)e_tooltipType.eTooltip_BuyingGreenDiamond)
            {
                // Decides affordability by comparing the magic coin balance with
                // ShopItemSellingprice_4 at ShopItemType.
                if (StaticData.currentTotalMagicCoin >= CommonConfig.ShopItemSellingprice_4[StaticData.ShopItemType])
                {
                    _daoju.enabled = true;
                    HideDaoJu_Number(false);

                    _btn_cancel.gameObject.SetActive(true);
                    _btn_confirm.gameObject.SetActive(true);
                    _coin_Insufficient.enabled = false;
                    _daoju.sprite = InitResources.Instance.daojuSprites[3];
                    _text.text = CommonConfig.ShopItemSellingprice_4[StaticData.ShopItemType].ToString() + "Coins for " + CommonConfig.ShopItemSellNumber[StaticData.ShopItemType].ToString() + " Special Coins.";
                }
                else
                {
                    HideDaoJu_Number(false);
                    _daoju.enabled = false;
                    _coin_Insufficient.enabled = true;

                    _btn_confirm1.gameObject.SetActive(true);
                    _coin_Insufficient.sprite = InitResources.Instance.tooltipMsgs[3];
                    _text.text = "Out of Coins";
                }
            }

    }
}
