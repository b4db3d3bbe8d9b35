/*
 * Runs a four-tab in-game shop panel that shows six purchase slots. A tab click fills the slots
 * from hard-coded price and quantity text and sprites, and a buy click records the tab and slot in
 * StaticData before opening a confirmation view. The current tab is kept in nShopTabState, and
 * UpdateShopItemTime and OnClickBuyItem both branch on it. Awake must run before any tab is drawn,
 * because the tab handlers write straight into the serialized widgets. For the magic-coin tab,
 * UpdateShopItemTime shows an eight-hour countdown per slot and disables the slot's button until
 * it runs out.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Single shop panel that also serves as its own static access point through Instance; every widget
/// field below is expected to be assigned in the scene or prefab.
/// </summary>
public class Canvas_ShopNew : BaseUI
{
	/// <summary>
	/// Set in Awake, so Instance returns null until the panel has been woken at least once, and it
	/// then holds the most recently woken panel.
	/// </summary>
	private static Canvas_ShopNew mInstance = null;

	/// <summary>
	/// The six buy buttons map in order to slot indexes 0 to 5 in OnClickBuyItem, and slots 1 to 5
	/// are also locked and unlocked by the magic-coin countdown.
	/// </summary>
	public Button button_BuyItem1 = null;
    public Button button_BuyItem2 = null;
    public Button button_BuyItem3 = null;
    public Button button_BuyItem4 = null;
    public Button button_BuyItem5 = null;
    public Button button_BuyItem6 = null;
	public Button button_ShopCancel = null;

    /// <summary>
    /// Price text per slot, rewritten as a literal string on every tab switch.
    /// </summary>
    public Text tBuyCount1 = null;
    public Text tBuyCount2 = null;
    public Text tBuyCount3 = null;
    public Text tBuyCount4 = null;
    public Text tBuyCount5 = null;
    public Text tBuyCount6 = null;

    /// <summary>
    /// Quantity text per slot, such as "x10", rewritten together with the prices.
    /// </summary>
    public Text tConsumeCount1 = null;
    public Text tConsumeCount2 = null;
    public Text tConsumeCount3 = null;
    public Text tConsumeCount4 = null;
    public Text tConsumeCount5 = null;
    public Text tConsumeCount6 = null;

    public Button bShopTab1 = null;
    public Button bShopTab2 = null;
    public Button bShopTab3 = null;
    public Button bShopTab4 = null;

    public Image spr_ShopItem1 = null;
    public Image spr_ShopItem2 = null;
    public Image spr_ShopItem3 = null;
    public Image spr_ShopItem4 = null;
    public Image spr_ShopItem5 = null;
    public Image spr_ShopItem6 = null;

    public Image spr_ShopMoney1 = null;
    public Image spr_ShopMoney2 = null;
    public Image spr_ShopMoney3 = null;
    public Image spr_ShopMoney4 = null;
    public Image spr_ShopMoney5 = null;
    public Image spr_ShopMoney6 = null;

    public GameObject obj_ShopItem1 = null;
    public GameObject obj_ShopItem2 = null;
    public GameObject obj_ShopItem3 = null;
    public GameObject obj_ShopItem4 = null;
    public GameObject obj_ShopItem5 = null;
    public GameObject obj_ShopItem6 = null;

    /// <summary>
    /// Countdown labels shown only while a magic-coin slot is still cooling down.
    /// </summary>
    public Text tTimeText1;
    public Text tTimeText2;
    public Text tTimeText3;
    public Text tTimeText4;
    public Text tTimeText5;
    public Text tTimeText6;

    /// <summary>
    /// Overlays activated together with the countdown label of the same slot.
    /// </summary>
    public GameObject cd_black1;
    public GameObject cd_black2;
    public GameObject cd_black3;
    public GameObject cd_black4;
    public GameObject cd_black5;
    public GameObject cd_black6;

    public Text text_Shop4;
    public Button button_ShopCance2 = null;
    public Button button_gotoHttp1 = null;
    public Button button_gotoHttp2 = null;
    public GameObject obj_ShopMoney = null;
    public Image Image_ShopMoneyType = null;
    public Text text_MoneyType = null;

    public GameObject shelf = null;

    /// <summary>
    /// Holds one of the TShopTabState values cast to int and starts on the game-coin tab;
    /// OnClickShopTab is the only writer.
    /// </summary>
    private int nShopTabState = (int)TShopTabState.eShopTab_GameCoin;

    /// <summary>
    /// Cooldown length in seconds, 8 * 3600 = 28800; UpdateShopItemTime subtracts the elapsed time
    /// from it.
    /// </summary>
    private int timeCount = 8 * 3600; //8 hours

    public static Canvas_ShopNew Instance
	{
		get
		{
			return mInstance;
		}
	}

    public int ShopTabState
    {
        get
        {
            return nShopTabState;
        }
    }

    // Use this for initialization
    void Awake()
	{
		// Assigned first so that Instance is usable even when the button checks below fail.
		mInstance = this;
        // Wiring happens only when the six buy buttons and the first cancel button are all
        // assigned; otherwise no button, including the tabs, gets a listener.
        if (button_BuyItem1 != null
            && button_BuyItem2 != null
            && button_BuyItem3 != null
            && button_BuyItem4 != null
            && button_BuyItem5 != null
            && button_BuyItem6 != null
            && button_ShopCancel != null)
        {
            button_BuyItem1.onClick.AddListener(OnClickBuyItem1);
            button_BuyItem2.onClick.AddListener(OnClickBuyItem2);
            button_BuyItem3.onClick.AddListener(OnClickBuyItem3);
            button_BuyItem4.onClick.AddListener(OnClickBuyItem4);
            button_BuyItem5.onClick.AddListener(OnClickBuyItem5);
            button_BuyItem6.onClick.AddListener(OnClickBuyItem6);
            button_ShopCancel.onClick.AddListener(OnClickCloseShop);
            // The buttons from here on are not part of the null check above, so they must be
            // assigned whenever the check passes.
            button_ShopCance2.onClick.AddListener(OnClickCloseShop);
            button_gotoHttp1.onClick.AddListener(OnClickGotoHttp1);
            button_gotoHttp2.onClick.AddListener(OnClickGotoHttp2);
            bShopTab1.onClick.AddListener(OnClickShopTab1);
            bShopTab2.onClick.AddListener(OnClickShopTab2);
            bShopTab3.onClick.AddListener(OnClickShopTab3);
            bShopTab4.onClick.AddListener(OnClickShopTab4);
        }
    }

	/// <summary>
	/// Runs every time the panel becomes active, so the shop always reopens on the game-coin tab
	/// whatever tab was open when it was hidden.
	/// </summary>
	void OnEnable()
	{
        StaticData.currentGameState = StaticData.GameState.Shop;
        // Calls the shared tab method directly rather than OnClickShopTab1, so opening the shop
        // does not make the ad call that a tab click makes.
        OnClickShopTab((int)TShopTabState.eShopTab_GameCoin);
    }

    /// <summary>
    /// Restores the game-UI state that OnEnable replaced with Shop, then hides the panel through
    /// ViewMgr.
    /// </summary>
    public void OnClickCloseShop()
	{
		StaticData.currentGameState = StaticData.GameState.GameUI;
		ViewMgr.Instance.HideView (ObjectName._Canvas_Shop);
	}

    /// <summary>
    /// Each of these six handlers starts the purchase for its zero-based slot first and only then
    /// makes the interstitial ad call.
    /// </summary>
    public void OnClickBuyItem1()
    {
        OnClickBuyItem(0);
		MonoBehaviourSingleton<AdManager>.Instance.RandomShowInterstitialAd3();
	}
    public void OnClickBuyItem2()
    {
        OnClickBuyItem(1);
		MonoBehaviourSingleton<AdManager>.Instance.RandomShowInterstitialAd3();
	}
    public void OnClickBuyItem3()
    {
        OnClickBuyItem(2);
		MonoBehaviourSingleton<AdManager>.Instance.RandomShowInterstitialAd3();
	}
    public void OnClickBuyItem4()
    {
        OnClickBuyItem(3);
		MonoBehaviourSingleton<AdManager>.Instance.RandomShowInterstitialAd3();
	}
    public void OnClickBuyItem5()
    {
        OnClickBuyItem(4);
		MonoBehaviourSingleton<AdManager>.Instance.RandomShowInterstitialAd3();
	}
    public void OnClickBuyItem6()
    {
        OnClickBuyItem(5);
		MonoBehaviourSingleton<AdManager>.Instance.RandomShowInterstitialAd3();
	}

    /// <summary>
    /// The four tab handlers differ only in the TShopTabState value they pass; each makes the same
    /// ad call after the redraw.
    /// </summary>
    public void OnClickShopTab1()
    {
        OnClickShopTab((int)TShopTabState.eShopTab_GameCoin);
		MonoBehaviourSingleton<AdManager>.Instance.RandomShowInterstitialAd3();
	}

    public void OnClickShopTab2()
    {
        OnClickShopTab((int)TShopTabState.eShopTab_MagicCoin);
		MonoBehaviourSingleton<AdManager>.Instance.RandomShowInterstitialAd3();
	}

    public void OnClickShopTab3()
    {
        OnClickShopTab((int)TShopTabState.eShopTab_Diamonds);
		MonoBehaviourSingleton<AdManager>.Instance.RandomShowInterstitialAd3();
	}

    public void OnClickShopTab4()
    {
        OnClickShopTab((int)TShopTabState.eShopTab_More);
		MonoBehaviourSingleton<AdManager>.Instance.RandomShowInterstitialAd3();
	}

    /// <summary>
    /// Records the tab and then redraws every slot, the tab buttons, the close and link buttons and
    /// the balance display. An unknown nType is still stored but changes nothing on screen.
    /// </summary>
    public void OnClickShopTab(int nType)
    {
        nShopTabState = nType;
        // Game-coin tab: all six slots sell the magic-coin item priced in coins, for example
        // "x200" for "3800".
        if (nType == (int)TShopTabState.eShopTab_GameCoin)
        {
            tBuyCount1.text = "20";
            tBuyCount2.text = "200";
            tBuyCount3.text = "400";
            tBuyCount4.text = "980";
            tBuyCount5.text = "1920";
            tBuyCount6.text = "3800";

            tConsumeCount1.text = "x1";
            tConsumeCount2.text = "x10";
            tConsumeCount3.text = "x20";
            tConsumeCount4.text = "x50";
            tConsumeCount5.text = "x100";
            tConsumeCount6.text = "x200";

            spr_ShopItem1.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            spr_ShopItem2.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            spr_ShopItem3.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            spr_ShopItem4.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            spr_ShopItem5.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            spr_ShopItem6.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");

            spr_ShopMoney1.sprite = Resources.Load<Sprite>("UI/Item/Item_Coin");
            spr_ShopMoney2.sprite = Resources.Load<Sprite>("UI/Item/Item_Coin");
            spr_ShopMoney3.sprite = Resources.Load<Sprite>("UI/Item/Item_Coin");
            spr_ShopMoney4.sprite = Resources.Load<Sprite>("UI/Item/Item_Coin");
            spr_ShopMoney5.sprite = Resources.Load<Sprite>("UI/Item/Item_Coin");
            spr_ShopMoney6.sprite = Resources.Load<Sprite>("UI/Item/Item_Coin");

            obj_ShopItem1.SetActive(true);
            obj_ShopItem2.SetActive(true);
            obj_ShopItem3.SetActive(true);
            obj_ShopItem4.SetActive(true);
            obj_ShopItem5.SetActive(true);
            obj_ShopItem6.SetActive(true);

            // The active tab's button gets the "_0" sprite and every other tab gets "_1"; the
            // other branches follow the same pattern.
            bShopTab1.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_CoinTag_0");
            bShopTab2.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_MagicCoinTag_1");
            bShopTab3.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_DiamondsTag_1");
            bShopTab4.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_MoreTag_1");

            button_ShopCancel.gameObject.SetActive(true);
            button_ShopCance2.gameObject.SetActive(false);
            button_gotoHttp1.gameObject.SetActive(false);
            button_gotoHttp2.gameObject.SetActive(false);

            text_Shop4.gameObject.SetActive(false);

            // The balance display shows the coin total as it is at the moment of the tab switch;
            // showCoinNumber refreshes it after a purchase.
            Image_ShopMoneyType.sprite = Resources.Load<Sprite>("UI/Item/Item_Coin");
            text_MoneyType.text = StaticData.currentTotalCoins.ToString();
            shelf.SetActive(true);
        }
        else if (nType == (int)TShopTabState.eShopTab_MagicCoin)
        {
            // Magic-coin tab: five single items priced in magic coins, and slot 6 is hidden below;
            // these are the slots that UpdateShopItemTime puts on a cooldown.
            tBuyCount1.text = "20";
            tBuyCount2.text = "20";
            tBuyCount3.text = "10";
            tBuyCount4.text = "5";
            tBuyCount5.text = "30";
            tBuyCount6.text = "0";

            tConsumeCount1.text = "x1";
            tConsumeCount2.text = "x1";
            tConsumeCount3.text = "x1";
            tConsumeCount4.text = "x1";
            tConsumeCount5.text = "x1";
            tConsumeCount6.text = "x1";

            spr_ShopItem1.sprite = Resources.Load<Sprite>("UI/Item/Item_Push");
            spr_ShopItem2.sprite = Resources.Load<Sprite>("UI/Item/Item_Wall");
            spr_ShopItem3.sprite = Resources.Load<Sprite>("UI/Item/Item_Turntable");
            spr_ShopItem4.sprite = Resources.Load<Sprite>("UI/Item/Item_Slot");
            spr_ShopItem5.sprite = Resources.Load<Sprite>("UI/Item/Item_PrizeBox");
            spr_ShopItem6.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");

            spr_ShopMoney1.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            spr_ShopMoney2.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            spr_ShopMoney3.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            spr_ShopMoney4.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            spr_ShopMoney5.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            spr_ShopMoney6.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");

            obj_ShopItem1.SetActive(true);
            obj_ShopItem2.SetActive(true);
            obj_ShopItem3.SetActive(true);
            obj_ShopItem4.SetActive(true);
            obj_ShopItem5.SetActive(true);
            // Slot 6 is hidden here, which matches UpdateShopItemTime handling only slots 1 to 5
            // for this tab.
            obj_ShopItem6.SetActive(false);

            bShopTab1.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_CoinTag_1");
            bShopTab2.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_MagicCoinTag_0");
            bShopTab3.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_DiamondsTag_1");
            bShopTab4.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_MoreTag_1");

            button_ShopCancel.gameObject.SetActive(true);
            button_ShopCance2.gameObject.SetActive(false);
            button_gotoHttp1.gameObject.SetActive(false);
            button_gotoHttp2.gameObject.SetActive(false);

            text_Shop4.gameObject.SetActive(false);

            Image_ShopMoneyType.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            text_MoneyType.text = StaticData.currentTotalMagicCoin.ToString();
            shelf.SetActive(true);
        }
        else if (nType == (int)TShopTabState.eShopTab_Diamonds)
        {
            // Diamonds tab: the same five items as the magic-coin tab, priced in blue gems, again
            // with slot 6 hidden.
            tBuyCount1.text = "4";
            tBuyCount2.text = "4";
            tBuyCount3.text = "2";
            tBuyCount4.text = "1";
            tBuyCount5.text = "6";
            tBuyCount6.text = "0";

            tConsumeCount1.text = "x1";
            tConsumeCount2.text = "x1";
            tConsumeCount3.text = "x1";
            tConsumeCount4.text = "x1";
            tConsumeCount5.text = "x1";
            tConsumeCount6.text = "x1";

            spr_ShopItem1.sprite = Resources.Load<Sprite>("UI/Item/Item_Push");
            spr_ShopItem2.sprite = Resources.Load<Sprite>("UI/Item/Item_Wall");
            spr_ShopItem3.sprite = Resources.Load<Sprite>("UI/Item/Item_Turntable");
            spr_ShopItem4.sprite = Resources.Load<Sprite>("UI/Item/Item_Slot");
            spr_ShopItem5.sprite = Resources.Load<Sprite>("UI/Item/Item_PrizeBox");
            spr_ShopItem6.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");

            spr_ShopMoney1.sprite = Resources.Load<Sprite>("UI/Item/Item_Gemstone_Blue");
            spr_ShopMoney2.sprite = Resources.Load<Sprite>("UI/Item/Item_Gemstone_Blue");
            spr_ShopMoney3.sprite = Resources.Load<Sprite>("UI/Item/Item_Gemstone_Blue");
            spr_ShopMoney4.sprite = Resources.Load<Sprite>("UI/Item/Item_Gemstone_Blue");
            spr_ShopMoney5.sprite = Resources.Load<Sprite>("UI/Item/Item_Gemstone_Blue");
            spr_ShopMoney6.sprite = Resources.Load<Sprite>("UI/Item/Item_Gemstone_Blue");

            obj_ShopItem1.SetActive(true);
            obj_ShopItem2.SetActive(true);
            obj_ShopItem3.SetActive(true);
            obj_ShopItem4.SetActive(true);
            obj_ShopItem5.SetActive(true);
            obj_ShopItem6.SetActive(false);

            bShopTab1.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_CoinTag_1");
            bShopTab2.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_MagicCoinTag_1");
            bShopTab3.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_DiamondsTag_0");
            bShopTab4.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_MoreTag_1");

            // The diamond and More tabs swap to the second close button and show a link button;
            // the first two tabs leave obj_ShopMoney untouched, so once activated here it stays
            // active after switching back.
            button_ShopCancel.gameObject.SetActive(false);
            button_ShopCance2.gameObject.SetActive(true);
            button_gotoHttp1.gameObject.SetActive(true);
            button_gotoHttp2.gameObject.SetActive(false);
            obj_ShopMoney.SetActive(true);

            text_Shop4.gameObject.SetActive(false);

            Image_ShopMoneyType.sprite = Resources.Load<Sprite>("UI/Item/Item_Gemstone_Blue");
            int nMoney = 0;
            // The blue-gem balance comes from GetShareValue under CommonConfig.BlueDiamondName,
            // with 0 passed as the default.
            nMoney = GoogleAnalyticsV4.instance.GetShareValue(CommonConfig.BlueDiamondName, 0);
            text_MoneyType.text = nMoney.ToString();
            shelf.SetActive(true);
        }
        else if (nType == (int)TShopTabState.eShopTab_More)
        {
            // More tab: the slot text is still filled in, but all six slots and the shelf are
            // hidden below, so only text_Shop4, the link button and the green-gem balance are
            // visible.
            tBuyCount1.text = "300";
            tBuyCount2.text = "300";
            tBuyCount3.text = "300";
            tBuyCount4.text = "300";
            tBuyCount5.text = "300";
            tBuyCount6.text = "300";

            tConsumeCount1.text = "x1";
            tConsumeCount2.text = "x1";
            tConsumeCount3.text = "x1";
            tConsumeCount4.text = "x1";
            tConsumeCount5.text = "x1";
            tConsumeCount6.text = "x1";
                      
            spr_ShopItem1.sprite = Resources.Load<Sprite>("UI/Item/Item_Push");
            spr_ShopItem2.sprite = Resources.Load<Sprite>("UI/Item/Item_Wall");
            spr_ShopItem3.sprite = Resources.Load<Sprite>("UI/Item/Item_Turntable");
            spr_ShopItem4.sprite = Resources.Load<Sprite>("UI/Item/Item_Slot");
            spr_ShopItem5.sprite = Resources.Load<Sprite>("UI/Item/Item_PrizeBox");
            spr_ShopItem6.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");

            spr_ShopMoney1.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            spr_ShopMoney2.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            spr_ShopMoney3.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            spr_ShopMoney4.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            spr_ShopMoney5.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            spr_ShopMoney6.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");

            // With every slot hidden, the buy buttons on this tab are unreachable even though
            // nShopTabState still maps a buy to the green-gem tooltip.
            obj_ShopItem1.SetActive(false);
            obj_ShopItem2.SetActive(false);
            obj_ShopItem3.SetActive(false);
            obj_ShopItem4.SetActive(false);
            obj_ShopItem5.SetActive(false);
            obj_ShopItem6.SetActive(false);

            bShopTab1.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_CoinTag_1");
            bShopTab2.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_MagicCoinTag_1");
            bShopTab3.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_DiamondsTag_1");
            bShopTab4.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_MoreTag_0");

            button_ShopCancel.gameObject.SetActive(false);
            button_ShopCance2.gameObject.SetActive(true);
            button_gotoHttp1.gameObject.SetActive(false);
            button_gotoHttp2.gameObject.SetActive(true);
            obj_ShopMoney.SetActive(true);

            text_Shop4.gameObject.SetActive(true);

            // The green-gem balance is read the same way as the blue one, using
            // CommonConfig.GreenDiamondName.
            Image_ShopMoneyType.sprite = Resources.Load<Sprite>("UI/Item/Item_Gemstone_Green");
            int nMoney = 0;
            nMoney = GoogleAnalyticsV4.instance.GetShareValue(CommonConfig.GreenDiamondName, 0);
            text_MoneyType.text = nMoney.ToString();
            // The shelf is switched off only on this tab and switched back on by each of the other
            // three.
            shelf.SetActive(false);
        }
    }

    /// <summary>
    /// Takes no timer of its own, so the countdown text changes only each time this method is
    /// called again. On the magic-coin tab it compares each purchase time stored in StaticData with
    /// the clock; on any other tab it clears every countdown.
    /// </summary>
    public void UpdateShopItemTime()
    {
        if (ShopTabState == (int)TShopTabState.eShopTab_MagicCoin)
        {
            // DateTime.Now is local time, so the values in StaticData.MagicCoinShopItem1 to 5 are
            // compared as local times as well.
            TimeSpan span1 = DateTime.Now - (StaticData.MagicCoinShopItem1);
            // Remaining seconds = 28800 minus the whole seconds elapsed (Math.Floor drops the
            // fraction). For example, 1 h 30 min 15 s elapsed gives 28800 - 5415 = 23385.
            int nTime = timeCount - (int)Math.Floor(span1.TotalSeconds);
            if (nTime > 0)
            {
                // Splits the remaining seconds: 23385 gives hour = 6, min = (23385 - 21600) / 60 =
                // 29 and sec = 45, shown as "6:29:45". The parts are not zero-padded, so 5 minutes
                // and 9 seconds appear as "5:9".
                int hour = nTime / 60 / 60;
                int min = (nTime - hour * 60 * 60) / 60;
                int sec = nTime - hour * 60 * 60 - min * 60;
                tTimeText1.text = hour.ToString() + ":" + min.ToString() + ":" + sec.ToString();
                tTimeText1.gameObject.SetActive(true);
                cd_black1.gameObject.SetActive(true);
                // Turning off the Button component stops it from reacting to clicks, so
                // OnClickBuyItem1 cannot run while the slot is cooling down.
                button_BuyItem1.GetComponent<Button>().enabled = false;
            }
            else
            {
                // Zero or negative remaining time, which includes a purchase time far in the past,
                // unlocks the slot and hides its overlay.
                tTimeText1.gameObject.SetActive(false);
                cd_black1.gameObject.SetActive(false);
                button_BuyItem1.GetComponent<Button>().enabled = true;
            }

            // Slots 2 to 5 repeat the same 28800-second countdown, each against its own StaticData
            // purchase time.
            nTime = timeCount - (int)Math.Floor((DateTime.Now - (StaticData.MagicCoinShopItem2)).TotalSeconds);
            if (nTime > 0)
            {
                int hour = nTime / 60 / 60;
                int min = (nTime - hour * 60 * 60) / 60;
                int sec = nTime - hour * 60 * 60 - min * 60;
                tTimeText2.text = hour.ToString() + ":" + min.ToString() + ":" + sec.ToString();
                tTimeText2.gameObject.SetActive(true);
                cd_black2.gameObject.SetActive(true);
                button_BuyItem2.GetComponent<Button>().enabled = false;
            }
            else
            {
                tTimeText2.gameObject.SetActive(false);
                cd_black2.gameObject.SetActive(false);
                button_BuyItem2.GetComponent<Button>().enabled = true;
            }

            TimeSpan span2 = DateTime.Now - (StaticData.MagicCoinShopItem3);
            nTime = timeCount - (int)Math.Floor(span2.TotalSeconds);
            if (nTime > 0)
            {
                int hour = nTime / 60 / 60;
                int min = (nTime - hour * 60 * 60) / 60;
                int sec = nTime - hour * 60 * 60 - min * 60;
                tTimeText3.text = hour.ToString() + ":" + min.ToString() + ":" + sec.ToString();
                tTimeText3.gameObject.SetActive(true);
                cd_black3.gameObject.SetActive(true);
                button_BuyItem3.GetComponent<Button>().enabled = false;
            }
            else
            {
                tTimeText3.gameObject.SetActive(false);
                cd_black3.gameObject.SetActive(false);
                button_BuyItem3.GetComponent<Button>().enabled = true;
            }

            TimeSpan span3 = DateTime.Now - (StaticData.MagicCoinShopItem4);
            nTime = timeCount - (int)Math.Floor(span3.TotalSeconds);
            if (nTime > 0)
            {
                int hour = nTime / 60 / 60;
                int min = (nTime - hour * 60 * 60) / 60;
                int sec = nTime - hour * 60 * 60 - min * 60;
                tTimeText4.text = hour.ToString() + ":" + min.ToString() + ":" + sec.ToString();
                tTimeText4.gameObject.SetActive(true);
                cd_black4.gameObject.SetActive(true);
                button_BuyItem4.GetComponent<Button>().enabled = false;
            }
            else
            {
                tTimeText4.gameObject.SetActive(false);
                cd_black4.gameObject.SetActive(false);
                button_BuyItem4.GetComponent<Button>().enabled = true;
            }

            TimeSpan span4 = DateTime.Now - (StaticData.MagicCoinShopItem5);
            nTime = timeCount - (int)Math.Floor(span4.TotalSeconds);
            if (nTime > 0)
            {
                int hour = nTime / 60 / 60;
                int min = (nTime - hour * 60 * 60) / 60;
                int sec = nTime - hour * 60 * 60 - min * 60;
                tTimeText5.text = hour.ToString() + ":" + min.ToString() + ":" + sec.ToString();
                tTimeText5.gameObject.SetActive(true);
                cd_black5.gameObject.SetActive(true);
                button_BuyItem5.GetComponent<Button>().enabled = false;
            }
            else
            {
                tTimeText5.gameObject.SetActive(false);
                cd_black5.gameObject.SetActive(false);
                button_BuyItem5.GetComponent<Button>().enabled = true;
            }
        }
        else
        {
            // Any tab other than magic coin hides all six countdown labels and overlays, so a lock
            // shown there does not carry over.
            tTimeText1.gameObject.SetActive(false);
            tTimeText2.gameObject.SetActive(false);
            tTimeText3.gameObject.SetActive(false);
            tTimeText4.gameObject.SetActive(false);
            tTimeText5.gameObject.SetActive(false);
            tTimeText6.gameObject.SetActive(false);

            cd_black1.gameObject.SetActive(false);
            cd_black2.gameObject.SetActive(false);
            cd_black3.gameObject.SetActive(false);
            cd_black4.gameObject.SetActive(false);
            cd_black5.gameObject.SetActive(false);
            cd_black6.gameObject.SetActive(false);

            // Re-enables buy buttons 1 to 5, the ones the magic-coin branch can disable; button 6
            // is never disabled by this method.
            button_BuyItem1.GetComponent<Button>().enabled = true;
            button_BuyItem2.GetComponent<Button>().enabled = true;
            button_BuyItem3.GetComponent<Button>().enabled = true;
            button_BuyItem4.GetComponent<Button>().enabled = true;
            button_BuyItem5.GetComponent<Button>().enabled = true;
        }
    }

    /// <summary>
    /// Does not complete a purchase itself: it records which currency tooltip and which zero-based
    /// slot were chosen, then opens the confirmation view and plays an animation.
    /// </summary>
    private void OnClickBuyItem(int type)
    {
        // The tooltip type follows the current tab; if nShopTabState matches none of the four
        // values, the previous StaticData.tooltipType is kept.
        if (nShopTabState == (int)TShopTabState.eShopTab_GameCoin)
        {
            StaticData.tooltipType = (int)e_tooltipType.eTooltip_BuyingCoin;
        }
        else if (nShopTabState == (int)TShopTabState.eShopTab_MagicCoin)
        {
            StaticData.tooltipType = (int)e_tooltipType.eTooltip_BuyingMagicCoin;
        }
        else if (nShopTabState == (int)TShopTabState.eShopTab_Diamonds)
        {
            StaticData.tooltipType = (int)e_tooltipType.eTooltip_BuyingBlueDiamond;
        }
        else if (nShopTabState == (int)TShopTabState.eShopTab_More)
        {
            StaticData.tooltipType = (int)e_tooltipType.eTooltip_BuyingGreenDiamond;
        }
        // Written before ShowView so that both StaticData fields already hold this click's values
        // when the confirmation view opens.
        StaticData.ShopItemType = type;
        ViewMgr.Instance.ShowView(ObjectName._canvas_tooltip_confirm);        
        PlayerAnimator.Instance.playAnger();
    }

    /// <summary>
    /// Refreshes only the balance text, choosing the source by the e_tooltipType value passed in; a
    /// type that matches no branch leaves the text unchanged.
    /// </summary>
    public void showCoinNumber(int type, int number)
    {
        if (type == (int)e_tooltipType.eTooltip_BuyingCoin)
        {
            text_MoneyType.text = StaticData.currentTotalCoins.ToString();
        }
        else if (type == (int)e_tooltipType.eTooltip_BuyingMagicCoin)
        {
            text_MoneyType.text = StaticData.currentTotalMagicCoin.ToString();
        }
        else if (type == (int)e_tooltipType.eTooltip_BuyingBlueDiamond)
        {
            int nMoney = 0;
            nMoney = GoogleAnalyticsV4.instance.GetShareValue(CommonConfig.BlueDiamondName, 0);
            text_MoneyType.text = nMoney.ToString();
        }
        else if (type == (int)e_tooltipType.eTooltip_BuyingGreenDiamond)
        {
            // Green-gem purchases write the literal "0", unlike the More tab, which reads the
            // stored green-gem value.
            text_MoneyType.text = "0";
        }
    }

    /// <summary>
    /// When CheckPackage returns false, stores the package name in
    /// GameLogic.WaitDownloadPackageName and then opens its store page by reading that same field;
    /// when it returns true, nothing happens.
    /// </summary>
    public void OnClickGotoHttp1()
    {
        string strBoosterPackageName = "com.ZM.CoinSlot01";
		if (MonoBehaviourSingleton<AdManager>.Instance.CheckPackage (strBoosterPackageName) == false) {
			MonoBehaviourSingleton<GameLogic>.Instance.WaitDownloadPackageName = strBoosterPackageName;
			MonoBehaviourSingleton<AdManager>.Instance.OpenGooglePlay (MonoBehaviourSingleton<GameLogic>.Instance.WaitDownloadPackageName);
		}
    }

    /// <summary>
    /// Same steps and package name as OnClickGotoHttp1; the two are wired to the diamond-tab and
    /// More-tab link buttons respectively.
    /// </summary>
    public void OnClickGotoHttp2()
    {
        string strBoosterPackageName = "com.ZM.CoinSlot01";
        if (MonoBehaviourSingleton<AdManager>.Instance.CheckPackage(strBoosterPackageName) == false)
        {
            MonoBehaviourSingleton<GameLogic>.Instance.WaitDownloadPackageName = strBoosterPackageName;
            MonoBehaviourSingleton<AdManager>.Instance.OpenGooglePlay(MonoBehaviourSingleton<GameLogic>.Instance.WaitDownloadPackageName);
        }
    }
}
