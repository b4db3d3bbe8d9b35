/*
 * Runs the in-game HUD canvas: Awake finds named child objects, wires their buttons, loads saved
 * item counts, coin totals and shop purchase times into StaticData, and restores the sound and
 * shake toggles from PlayerPrefs. Start then shows the daily login reward and records login user
 * properties. Clicks either spend items (board, basket, move panel), open other views through
 * ViewMgr, or run a paused confirm flow for switching the play mode. Before switching, that flow
 * asks GameLogic whether the player can afford it. The shop panel is one set of six slots whose
 * texts, sprites and visibility each tab rewrites. UpdateShopItemTime locks magic-coin slots for
 * eight hours after purchase.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using Holoville.HOTween;

public class Canvas_GameUI : BaseUI {
	/// <summary>
	/// The values match the type codes that showDaoJuCount reads for the board (1) and the move
	/// panel (2); the basket uses code 3, which has no member here.
	/// </summary>
	public enum DaoJuType { board = 1, move = 2 }

	/// <summary>
	/// Private references from here down are filled in Awake by searching child transforms by name,
	/// so each stays null if no child with the matching name exists. The public fields further down
	/// are not assigned anywhere in this class.
	/// </summary>
	private Button btn_packsackOpen;
	private Button btn_quit;
	private Button btn_board;
	private Image board_num;
	private Button btn_basket;
	private Image basket_num;
	private Button btn_MovePanel;
	private Image movePanel_num;
	private Button btn_packsackCloase;
	/// <summary>
	/// Container whose children are the digit images for the coin total; Awake copies them in child
	/// order into _coinNumberTrans.
	/// </summary>
	private Transform _coinNumber;
	private Transform _magicCoinNumber;
	/// <summary>
	/// Backpack panel; the close, move panel, basket, board and coin buttons are searched for only
	/// beneath it.
	/// </summary>
	private Transform _packscack;
	private Button btn_coin;
	/// <summary>
	/// Animator on this canvas object; its "isOpen" bool slides the backpack in and out.
	/// </summary>
	private Animator mAnima;
	/// <summary>
	/// Animator on the settings background; its "isOpen" bool is read and flipped by OnClickSetting
	/// and CloseSetting.
	/// </summary>
	private Animator setting_Anim;
	private Button btn_setting;
	private Button btn_sound;
	private Button btn_shake;
	private Button btn_help;
	private Image img_sound;
	private Image img_shake;
	private Transform setting_trans;
	/// <summary>
	/// Parent of the three panels named "1", "2" and "3", which Awake maps to _xiaoguo_1,
	/// _xiaoguo_2 and _xiaoguo_3. They follow StaticData.isWater, isFire and isWind in that order.
	/// </summary>
	private Transform _xiaoguo_trans;
	private Transform _xiaoguo_1;
	private Transform _xiaoguo_2;
	private Transform _xiaoguo_3;
	private Transform _xiaoguo_bg;
	public Button button_OnlienReward;
	public Image image_Guide;
	public Text text_OnlienTime;
	public Text text_OnlienTime_RecoverCoin;
	/// <summary>
	/// Four preview objects, of which ChangeDoubleState activates exactly one: doubleType for
	/// Double_1, tripleType for Double_2, quintupleType for Double_3 and normalType for Normal.
	/// </summary>
	public GameObject doubleType;
	public GameObject tripleType;
	public GameObject quintupleType;
	public GameObject normalType;
	public Image image_CoinState;
	public Image image_MagicState;
	/// <summary>
	/// Image on the toggle button of the mode list; OnClickOpenDoubleButton swaps it between the
	/// open and close sprites.
	/// </summary>
	public Image image_ChangDoubleButton;
	public Image image_CurDoubleType;
	/// <summary>
	/// Marker image that UpdateCurrentDoubleState moves under the button of the active mode.
	/// </summary>
	public Image image_CurDoubleState;
	public Button button_OpenDouble;
	public Button button_OpenCollection;
	public Animator anim_OpenDouble;
	public Button button_DoubleNormal;
	public Button button_Double1;
	public Button button_Double2;
	public Button button_Double3;

	public Button button_Turntable;
	/// <summary>
	/// Badges over the wall (board) and push (move panel) buttons: they show a lock below the
	/// unlock level, are hidden once the level is met, and can be set to a "new" sprite by
	/// ChangeFunctionButtonState.
	/// </summary>
	public Image image_WallState;
	public Image image_PushState;

	/// <summary>
	/// The Animator is looked up again on every read, on the parent of the online reward button
	/// rather than on the button; the property returns null when the button field is unset.
	/// </summary>
	public Animator animator_OnlienReward {
		get {
			if(button_OnlienReward != null)
				return button_OnlienReward.gameObject.transform.parent.gameObject.GetComponent<Animator>();
			return null;
		}
	}
	public Button button_ChangeDoubleYes;
	public Button button_ChangeDoubleNo;
	/// <summary>
	/// Confirmation popup for a mode change; while it is active ChangeDoubleState ignores further
	/// mode clicks.
	/// </summary>
	public GameObject Tips_ChangeDouble;

	public GameObject go_Tips;
	public Text text_Tips;

	public Button button_MoreGame;
	public Button button_GetMoreGameReward;
	public GameObject go_GetMoreGameReward;

	/// <summary>
	/// Shop panel. OnClickCoin opens it and OnClickCloseShop closes it; the fields below are its
	/// six slots, four tabs and extra controls.
	/// </summary>
	public GameObject Canvas_Shop;
	
	public Button button_BuyItem1;
	public Button button_BuyItem2;
	public Button button_BuyItem3;
	public Button button_BuyItem4;
	public Button button_BuyItem5;
	public Button button_BuyItem6;
	public Button button_ShopCancel;
	
	/// <summary>
	/// Per-slot price or amount labels that OnClickShopTab overwrites with fixed strings; they only
	/// change what is displayed.
	/// </summary>
	public Text tBuyCount1;
	public Text tBuyCount2;
	public Text tBuyCount3;
	public Text tBuyCount4;
	public Text tBuyCount5;
	public Text tBuyCount6;

	public Text tConsumeCount1;
	public Text tConsumeCount2;
	public Text tConsumeCount3;
	public Text tConsumeCount4;
	public Text tConsumeCount5;
	public Text tConsumeCount6;
	
	public Button bShopTab1;
	public Button bShopTab2;
	public Button bShopTab3;
	public Button bShopTab4;
	
	public Image spr_ShopItem1;
	public Image spr_ShopItem2;
	public Image spr_ShopItem3;
	public Image spr_ShopItem4;
	public Image spr_ShopItem5;
	public Image spr_ShopItem6;

	public Image spr_ShopMoney1;
	public Image spr_ShopMoney2;
	public Image spr_ShopMoney3;
	public Image spr_ShopMoney4;
	public Image spr_ShopMoney5;
	public Image spr_ShopMoney6;
	
	public GameObject obj_ShopItem1;
	public GameObject obj_ShopItem2;
	public GameObject obj_ShopItem3;
	public GameObject obj_ShopItem4;
	public GameObject obj_ShopItem5;
	public GameObject obj_ShopItem6;

	/// <summary>
	/// Countdown labels for the timed magic-coin slots; UpdateShopItemTime writes and shows them.
	/// </summary>
	public Text tTimeText1;
	public Text tTimeText2;
	public Text tTimeText3;
	public Text tTimeText4;
	public Text tTimeText5;
	public Text tTimeText6;

	public Text text_Shop4;
	public Button button_ShopCance2;
	public Button button_gotoHttp1;
	public Button button_gotoHttp2;

	public GameObject obj_ShopMoney;
	public Image Image_ShopMoneyType;
	public Text text_MoneyType;
	public Button button_Achievement;

	/// <summary>
	/// Mode waiting for the Yes button. ChangeDoubleState sets it, and it is None whenever nothing
	/// can be applied; both Yes and No reset it to None.
	/// </summary>
	private DoubleType mWaitChangeDoubleType = DoubleType.None;

	/// <summary>
	/// Digit transforms in the containers' child order. They are filled once in Awake, and
	/// ChangeNumberToSprite writes the digit sprites into them.
	/// </summary>
	private List<Transform> _coinNumberTrans = new List<Transform>();
	private List<Transform> _magicCoinNumberTrans = new List<Transform>();
	
	/// <summary>
	/// Selected shop tab, starting on the game-coin tab. OnClickShopTab sets it; OnClickBuyItem and
	/// UpdateShopItemTime read it.
	/// </summary>
	int nShopTabState = (int)TShopTabState.eShopTab_GameCoin;

	public int ShopTabState
	{
		get
		{
			return nShopTabState;
		}
	}

	/// <summary>
	/// Awake matches found objects by comparing names with fixed indices 0 to 8 of this array, so
	/// reordering the entries assigns objects to the wrong fields.
	/// </summary>
	private string[] mFindGameobjectNames = {ObjectName.ui_coinNmmber,
		ObjectName.ui_magicCoinNumber,
		ObjectName.ui_packsack_BG,
		ObjectName.ui_packsackOpen_Btn,
		ObjectName.ui_quit_Btn,
		ObjectName.ui_setting_Btn,
		ObjectName.ui_setting_Bg,
		"xiaoguo",
		"xiaoguo_bg"};

	/// <summary>
	/// Searched only under the backpack panel; indices 0 to 4 map to the close, move panel, basket,
	/// board and coin buttons in that order.
	/// </summary>
	private string[] mFindGameobjectNames1 = {ObjectName.ui_packsackClose_Btn,
		ObjectName.ui_movePanel_Btn,
		ObjectName.ui_basket_Btn,
		ObjectName.ui_board_Btn,
		ObjectName.ui_Coin_Btn};

	/// <summary>
	/// Searched only under the settings background; indices 0 to 2 map to the sound, shake and help
	/// buttons.
	/// </summary>
	private string[] mFindGameobjectNames2 = {
		ObjectName.ui_sound_Btn,
		ObjectName.ui_Shake_Btn,
		ObjectName.ui_Help_Btn};

	public Button btn_newslots;
	public Button btn_Menu;

	/// <summary>
	/// Awake has already hidden the login reward object, so it reappears here only when
	/// GetTodayIndex returns a non-negative index.
	/// </summary>
	void Start()
	{
		int index = DayRewardManager.inst.GetTodayIndex();
		if (index >= 0 && dayLoginRewardUI != null) {
			dayLoginRewardUI.gameObject.SetActive(true);
		}
		MainActivity.SetUserProperty ("LoginDayCount", DayRewardManager.inst.GetLoginDayCount ());
		MainActivity.SetUserProperty ("LastLoginDay", DayRewardManager.inst.GetToday());

		OnUpdatePlayerLevel ();
	}

	public void OnUpdatePlayerLevel()
	{
	}

	/// <summary>
	/// Order matters here: mInstance is set before any lookups, and the digit lists must be filled
	/// before showCoinNumber and showMagicCoinNumber render into them. Each block checks its own
	/// references, so a missing child skips only that block's wiring.
	/// </summary>
	void Awake()
	{
		if(MonoBehaviourSingleton<PlayerManager>.Instance)
		{
			MonoBehaviourSingleton<PlayerManager>.Instance.GetOnlineRewardData();
		}


		// Item counts are read back from save data into StaticData; showDaoJuCount later writes
		// them back whenever they are displayed.
		StaticData.basketCount = (short)SaveData.Instance.getData ("basketCount");
		StaticData.boardCount = (short)SaveData.Instance.getData ("boardCount");
		StaticData.movePanelCount = (short)SaveData.Instance.getData ("movePanelCount");

		StaticData.turntableCount = SaveData.Instance.getData ("turntableCount");

		// Creates a GUID on the first launch only and keeps it in PlayerPrefs, so later launches
		// reuse the same ID. The ad manager also uses this ID as the key for its remote coin
		// reports.
		if (!PlayerPrefs.HasKey ("userID")) {
			StaticData.userID = System.Guid.NewGuid().ToString();
			PlayerPrefs.SetString("userID", StaticData.userID);
		} else {
			StaticData.userID = PlayerPrefs.GetString("userID");
		}
		if(MonoBehaviourSingleton<AdManager>.Instance)
			MonoBehaviourSingleton<AdManager>.Instance.SetClientID(StaticData.userID);

		//读取倒计时相关数据
		int year1 = (short)SaveData.Instance.getData ("Item1BuyTimeYear");
		// Each purchase time is stored as six separate saved parts; only items 1 to 5 have them.
		int month1 = (short)SaveData.Instance.getData ("Item1BuyTimeMonth");
		int day1 = (short)SaveData.Instance.getData ("Item1BuyTimeDay");
		int hour1 = (short)SaveData.Instance.getData ("Item1BuyTimeHour");
		int minute1 = (short)SaveData.Instance.getData ("Item1BuyTimeMinute");
		int second1 = (short)SaveData.Instance.getData ("Item1BuyTimeSecond");
		// A year of 0 means no saved purchase. DateTime only accepts years from 1 to 9999, so the
		// StaticData field is left untouched in that case. UpdateShopItemTime subtracts these
		// times from the current time.
		if (year1 != 0) {
			StaticData.MagicCoinShopItem1 = new DateTime(year1, month1, day1, hour1, minute1, second1);
		}
		
		int year2 = (short)SaveData.Instance.getData ("Item2BuyTimeYear");
		int month2 = (short)SaveData.Instance.getData ("Item2BuyTimeMonth");
		int day2 = (short)SaveData.Instance.getData ("Item2BuyTimeDay");
		int hour2 = (short)SaveData.Instance.getData ("Item2BuyTimeHour");
		int minute2 = (short)SaveData.Instance.getData ("Item2BuyTimeMinute");
		int second2 = (short)SaveData.Instance.getData ("Item2BuyTimeSecond");
		if (year2 != 0) {
			StaticData.MagicCoinShopItem2 = new DateTime(year2, month2, day2, hour2, minute2, second2);
		}
		
		int year3 = (short)SaveData.Instance.getData ("Item3BuyTimeYear");
		int month3 = (short)SaveData.Instance.getData ("Item3BuyTimeMonth");
		int day3 = (short)SaveData.Instance.getData ("Item3BuyTimeDay");
		int hour3 = (short)SaveData.Instance.getData ("Item3BuyTimeHour");
		int minute3 = (short)SaveData.Instance.getData ("Item3BuyTimeMinute");
		int second3 = (short)SaveData.Instance.getData ("Item3BuyTimeSecond");
		if (year3 != 0) {
			StaticData.MagicCoinShopItem3 = new DateTime(year3, month3, day3, hour3, minute3, second3);
		}
		
		int year4 = (short)SaveData.Instance.getData ("Item4BuyTimeYear");
		int month4 = (short)SaveData.Instance.getData ("Item4BuyTimeMonth");
		int day4 = (short)SaveData.Instance.getData ("Item4BuyTimeDay");
		int hour4 = (short)SaveData.Instance.getData ("Item4BuyTimeHour");
		int minute4 = (short)SaveData.Instance.getData ("Item4BuyTimeMinute");
		int second4 = (short)SaveData.Instance.getData ("Item4BuyTimeSecond");
		if (year4 != 0) {
			StaticData.MagicCoinShopItem4 = new DateTime(year4, month4, day4, hour4, minute4, second4);
		}
		
		int year5 = (short)SaveData.Instance.getData ("Item5BuyTimeYear");
		int month5 = (short)SaveData.Instance.getData ("Item5BuyTimeMonth");
		int day5 = (short)SaveData.Instance.getData ("Item5BuyTimeDay");
		int hour5 = (short)SaveData.Instance.getData ("Item5BuyTimeHour");
		int minute5 = (short)SaveData.Instance.getData ("Item5BuyTimeMinute");
		int second5 = (short)SaveData.Instance.getData ("Item5BuyTimeSecond");
		if (year5 != 0) {
			StaticData.MagicCoinShopItem5 = new DateTime(year5, month5, day5, hour5, minute5, second5);
		}

		// Hidden here and shown again in Start when a daily reward is due.
		dayLoginRewardUI = transform.FindChild ("DayLoginReward");
		if (dayLoginRewardUI != null) {
			dayLoginRewardUI.gameObject.SetActive(false);
		}

		// Set before everything else so that methods called later in Awake, such as
		// UpdateShopItemTime through Instance, can reach this object. A later instance's Awake
		// replaces it.
		mInstance = this;
		mAnima = CachedGameObject.GetComponent<Animator>();
		List<Transform> result = new List<Transform> ();
		// Fills result with the matching transforms. The loop below sorts them into fields; if two
		// objects have the same name, the later one in result wins.
		CommonUtil.GetTransformInChild (new List<string>(mFindGameobjectNames), CachedTransform, ref result);

		for (int i = 0; i < result.Count; i++) {
			if (result [i].name.CompareTo (mFindGameobjectNames [0]) == 0) 
			{
				_coinNumber = result [i];
			} else if (result [i].name.CompareTo (mFindGameobjectNames [1]) == 0) 
			{
				_magicCoinNumber = result [i];
			} else if (result [i].name.CompareTo (mFindGameobjectNames [2]) == 0)
			{
				_packscack = result[i];
			} else if (result [i].name.CompareTo (mFindGameobjectNames [3]) == 0) 
			{
				btn_packsackOpen = result [i].GetComponent<Button>();
			} else if (result [i].name.CompareTo (mFindGameobjectNames [4]) == 0) 
			{
				btn_quit = result [i].GetComponent<Button>();
			} else if (result [i].name.CompareTo (mFindGameobjectNames [5]) == 0) 
			{
				btn_setting = result [i].GetComponent<Button>();
			} else if (result [i].name.CompareTo (mFindGameobjectNames [6]) == 0) 
			{
				setting_trans = result [i];
			} else if (result [i].name.CompareTo (mFindGameobjectNames [7]) == 0) 
			{
				_xiaoguo_trans = result [i];
			} else if (result [i].name.CompareTo (mFindGameobjectNames [8]) == 0)
			{
				_xiaoguo_bg = result [i];
			}
		}

		if (btn_packsackOpen) 
		{
			btn_packsackOpen.onClick.AddListener(OnClickKpacksackOpen);
		}

		if (btn_quit) 
		{
			btn_quit.onClick.AddListener(OnClickQuit);
		}

		// The sound, shake and help buttons, and the settings Animator, are found only when the
		// settings background was found.
		if (setting_trans) 
		{
			List<Transform> buttons = new List<Transform> ();
			CommonUtil.GetTransformInChild (new List<string>(mFindGameobjectNames2), setting_trans, ref buttons);
			for (int i = 0; i < buttons.Count; i++) {
				if (buttons [i].name.CompareTo (mFindGameobjectNames2 [0]) == 0) 
				{
					btn_sound = buttons [i].GetComponent<Button>();
				} else if (buttons [i].name.CompareTo (mFindGameobjectNames2 [1]) == 0) 
				{
					btn_shake = buttons [i].GetComponent<Button>();
				} else if (buttons [i].name.CompareTo (mFindGameobjectNames2 [2]) == 0)
				{
					btn_help = buttons[i].GetComponent<Button>();
				} 
			}

			setting_Anim = setting_trans.GetComponent<Animator>();
		}

		if (btn_setting) 
		{
			btn_setting.onClick.AddListener(OnClickSetting);
		}

		if (btn_help) 
		{
			btn_help.onClick.AddListener(HelpOnClick);
		}

		// button_shake is the public power-gauge button that calls shakePlatform. It is separate
		// from btn_shake in the settings panel, which only toggles the "shake" preference.
		if (button_shake) 
		{
			button_shake.onClick.AddListener(shakeOnClick);
		}

		if (btn_sound) 
		{
			img_sound = btn_sound.GetComponent<Image>();
			btn_sound.onClick.AddListener(OnClickSound);
			// A missing "sound" key reads as 0. soundSprites holds both toggles: indices 0 and 1
			// for sound, 2 and 3 for shake.
			if (PlayerPrefs.GetInt ("sound") == 0) 
			{
				img_sound.sprite = InitResources.Instance.soundSprites [0];
			} else 
			{
				img_sound.sprite = InitResources.Instance.soundSprites [1];
			}
		}

		if (btn_shake)
		{
			img_shake = btn_shake.GetComponent<Image>();
			btn_shake.onClick.AddListener(OnClickShake);
			if (PlayerPrefs.GetInt ("shake") == 0) 
			{
				img_shake.sprite = InitResources.Instance.soundSprites [2];
			} else 
			{
				img_shake.sprite = InitResources.Instance.soundSprites [3];
			}
		}

		if (_packscack) 
		{
			List<Transform> result1 = new List<Transform> ();
			CommonUtil.GetTransformInChild (new List<string>(mFindGameobjectNames1), _packscack, ref result1);
			for (int i = 0; i < result1.Count; i++) 
			{
				if (result1 [i].name.CompareTo (mFindGameobjectNames1 [0]) == 0) {
					btn_packsackCloase = result1 [i].GetComponent<Button>();
				} else if (result1 [i].name.CompareTo (mFindGameobjectNames1 [1]) == 0) 
				{
					btn_MovePanel = result1 [i].GetComponent<Button>();
				} else if (result1 [i].name.CompareTo (mFindGameobjectNames1 [2]) == 0)
				{
					btn_basket = result1[i].GetComponent<Button>();
				} else if (result1 [i].name.CompareTo (mFindGameobjectNames1 [3]) == 0)
				{
					btn_board = result1[i].GetComponent<Button>();
				} else if (result1 [i].name.CompareTo (mFindGameobjectNames1 [4]) == 0)
				{
					btn_coin = result1[i].GetComponent<Button>();
				}
			}
		}

		if (btn_packsackCloase) 
		{
			btn_packsackCloase.onClick.AddListener(OnClickKpacksackClose);
		}

		if (btn_MovePanel) 
		{
			btn_MovePanel.onClick.AddListener(OnClickMovePanel);
			// Expects a direct child named "num" holding the count image; showDaoJuCount writes
			// into it right away.
			movePanel_num = btn_MovePanel.transform.FindChild("num").GetComponent<Image>();
			// Type codes used by showDaoJuCount: 1 for the board, 2 for the move panel, 3 for the
			// basket.
			showDaoJuCount(2);
		}

		if (btn_basket) 
		{
			btn_basket.onClick.AddListener(OnClickBasket);
			basket_num = btn_basket.transform.FindChild("num").GetComponent<Image>();
			showDaoJuCount(3);
		}

		if (btn_board) 
		{
			btn_board.onClick.AddListener(OnClickBoard);
			board_num = btn_board.transform.FindChild("num").GetComponent<Image>();
			showDaoJuCount(1);
		}

		if (btn_coin) 
		{
			btn_coin.onClick.AddListener(OnClickCoin);
		}

		if (button_Quest) 
		{
			button_Quest.onClick.AddListener(questOnClick);
		}
		if (button_Achievement) 
		{
			button_Achievement.onClick.AddListener(achievementOnClick);
		}

		// The total is read, written straight back, and then written once more by showCoinNumber.
		// That call also renders the digits and sends the value to the ad manager.
		if (_coinNumber) 
		{
			for (int i = 0; i < _coinNumber.childCount; i++) 
			{
				_coinNumberTrans.Add(_coinNumber.GetChild(i));
			}
			StaticData.currentTotalCoins = SaveData.Instance.getData ("currentTotalCoins");
			//写入初始值
			SaveData.Instance._saveData_one ("currentTotalCoins", StaticData.currentTotalCoins);
			showCoinNumber(StaticData.currentTotalCoins);
		}

		if (_magicCoinNumber) 
		{
			for (int i = 0; i < _magicCoinNumber.childCount; i++) 
			{
				_magicCoinNumberTrans.Add(_magicCoinNumber.GetChild(i));
			}
			StaticData.currentTotalMagicCoin = SaveData.Instance.getData ("currentTotalMagicCoin");
			//写入初始值
			SaveData.Instance._saveData_one ("currentTotalMagicCoin", StaticData.currentTotalMagicCoin);
			showMagicCoinNumber(StaticData.currentTotalMagicCoin);
		}

		// The name comparisons pick up only children named exactly "1", "2" or "3"; any other
		// children are skipped.
		if (_xiaoguo_trans) {
			for (int i = 0; i < _xiaoguo_trans.childCount; i++) 
			{
				if (_xiaoguo_trans.GetChild (i).name.CompareTo ("1") == 0) 
				{
					_xiaoguo_1 = _xiaoguo_trans.GetChild(i);	
				} else if (_xiaoguo_trans.GetChild (i).name.CompareTo ("2") == 0) 
				{
					_xiaoguo_2 = _xiaoguo_trans.GetChild(i);	
				} else if (_xiaoguo_trans.GetChild (i).name.CompareTo ("3") == 0) 
				{
					_xiaoguo_3 = _xiaoguo_trans.GetChild(i);	
				}
			}	

			// Starts the close animation for each inactive panel and deactivates those panels 1.5
			// s later in hideWater.
			hideXiaoGuoUI();
		}

		// Mode-switch listeners are added only when all six of these buttons are assigned; the Yes
		// and No listeners are registered inside the same block.
		if (button_Double1 && button_Double2 && button_Double3 && button_DoubleNormal && button_OpenDouble && button_OpenCollection) {
			button_OpenDouble.onClick.AddListener(OnClickOpenDoubleButton);
			button_Double1.onClick.AddListener(OnClickOpenDouble1);
			button_Double2.onClick.AddListener(OnClickOpenDouble2);
			button_Double3.onClick.AddListener(OnClickOpenDouble3);
			button_DoubleNormal.onClick.AddListener(OnClickOpenDoubleNormal);
			button_ChangeDoubleYes.onClick.AddListener(OnClickChangeDoubleYes);
			button_ChangeDoubleNo.onClick.AddListener(OnClickChangeDoubleNo);
			button_OpenCollection.onClick.AddListener(OnClickOpenCollection);
		}
		if (Tips_ChangeDouble) {
			Tips_ChangeDouble.gameObject.SetActive(false);
		}

		// Shop listeners, including the second cancel button, the link buttons and the four tabs,
		// are wired only when the six buy buttons and the first cancel button are assigned.
		if (button_BuyItem1 && button_BuyItem2 && button_BuyItem3 && button_BuyItem4 && button_BuyItem5 && button_BuyItem6 && button_ShopCancel) {
			button_BuyItem1.onClick.AddListener(OnClickBuyItem1);
			button_BuyItem2.onClick.AddListener(OnClickBuyItem2);
			button_BuyItem3.onClick.AddListener(OnClickBuyItem3);
			button_BuyItem4.onClick.AddListener(OnClickBuyItem4);
			button_BuyItem5.onClick.AddListener(OnClickBuyItem5);
			button_BuyItem6.onClick.AddListener(OnClickBuyItem6);
			button_ShopCancel.onClick.AddListener(OnClickCloseShop);
			button_ShopCance2.onClick.AddListener(OnClickCloseShop);
			button_gotoHttp1.onClick.AddListener(OnClickGotoHttp1);
			button_gotoHttp2.onClick.AddListener(OnClickGotoHttp2);

			bShopTab1.onClick.AddListener(OnClickShopTab1);
			bShopTab2.onClick.AddListener(OnClickShopTab2);
			bShopTab3.onClick.AddListener(OnClickShopTab3);
			bShopTab4.onClick.AddListener(OnClickShopTab4);
		}
		if (Canvas_Shop) {
			Canvas_Shop.gameObject.SetActive(false);
		}
		// Levels below the unlock thresholds show a lock badge. Once a threshold is reached the
		// badge is hidden; OnClickBoard and OnClickMovePanel also hide it on their first permitted
		// use.
		if (image_WallState != null && image_PushState != null) {
			if (StaticData.myPlayer.level < CommonConfig.OpenWallLevel) {
				image_WallState.sprite = ResourceManager.Load<Sprite> (ResourceType.UI, "Spr_Lock");
			} else {
				image_WallState.gameObject.SetActive(false);
			}
			if (StaticData.myPlayer.level < CommonConfig.OpenPushLevel) {
				image_PushState.sprite = ResourceManager.Load<Sprite> (ResourceType.UI, "Spr_Lock");
			} else {
				image_PushState.gameObject.SetActive(false);
			}
		}
		if (go_Tips != null) {
			go_Tips.SetActive(false);
		}

		if (button_Turntable != null) {
			button_Turntable.onClick.AddListener(OnClickTurntable);
		}

		if (button_GetMoreGameReward != null) {
			button_GetMoreGameReward.onClick.AddListener(OnClickGetMoreGameReward);
		}

		// Loads the gauge before SetShakeButtonState, which derives the button's state and fill
		// from it.
		StaticData.shakePowerGauge = SaveData.Instance.getData ("shakePowerGauge");
		SetShakeButtonState();
	}
	
	/// <summary>
	/// Opens the help view and then asks the ad manager to maybe show an interstitial.
	/// </summary>
	private void HelpOnClick()
	{
		ViewMgr.Instance.ShowView(ObjectName._canvas_Help, null);
		MonoBehaviourSingleton<AdManager>.Instance.RandomShowInterstitialAd2();
	}
	
	/// <summary>
	/// Sprites for the disabled and enabled shake button, plus the fill bar and effect that
	/// SetShakeButtonState drives.
	/// </summary>
	public Sprite shakeGray;
	public Sprite shakeNormal;
	public Button button_shake;
	public Image shakeExp;
	public GameObject shakeeffect;
	
	private void shakeOnClick()
	{
		ExchangeAward.Instance.shakePlatform();
		MonoBehaviourSingleton<AdManager>.Instance.RandomShowInterstitialAd2();
	}
	
	/// <summary>
	/// Public references for the quest button and its two status objects; the button's listener is
	/// added in Awake.
	/// </summary>
	public Button button_Quest;
	public GameObject newQuest;
	public GameObject finishQuest;
	
	private void questOnClick()
	{
		ViewMgr.Instance.ShowView(ObjectName._Canvas_Quest, null);
		GoogleAnalyticsV4.instance.LogEvent ("buttons", "mainmenu", "quest", 0);
		MonoBehaviourSingleton<AdManager>.Instance.RandomShowInterstitialAd2();
	}
	
	/// <summary>
	/// Opens the achievement view; unlike the quest button, it asks for no interstitial.
	/// </summary>
	private void achievementOnClick()
	{
		ViewMgr.Instance.ShowView(ObjectName._Canvas_Achievement, null);
		GoogleAnalyticsV4.instance.LogEvent ("buttons", "mainmenu", "Interaction", 0);
	}

	/// <summary>
	/// The button is enabled only when the gauge is strictly above shakePowerGaugeLimit, and the
	/// effect object follows that state. The fill is gauge / (num * limit) in float. For example,
	/// with limit 100, num 3 and gauge 150, the fill is 0.5 and the button is enabled; with gauge
	/// 100 it is disabled at a fill of about 0.33.
	/// </summary>
	public void SetShakeButtonState()
	{
		if (StaticData.shakePowerGauge <= StaticData.shakePowerGaugeLimit) {
			button_shake.interactable = false;
			button_shake.gameObject.GetComponent<Image>().sprite = shakeGray;
		} else {
			
			button_shake.interactable = true;
			button_shake.gameObject.GetComponent<Image>().sprite = shakeNormal;
		}
		shakeeffect.SetActive(button_shake.interactable);
		// The casts keep the division from truncating to 0 or 1. A zero product gives an infinite
		// or NaN float instead of an exception.
		shakeExp.fillAmount = (float)StaticData.shakePowerGauge / (float)(StaticData.shakePowerGaugeNum * StaticData.shakePowerGaugeLimit);

	}
	
	private Transform dayLoginRewardUI;
	
	/// <summary>
	/// Static handle to the most recently woken HUD; other code reaches the HUD through Instance,
	/// and it is null before any Awake.
	/// </summary>
	private static Canvas_GameUI mInstance;
	public static Canvas_GameUI Instance
	{
		get
		{
			return mInstance;
		}
	}

	/// <summary>
	/// The shared background stays visible while at least one of the three flags is set.
	/// </summary>
	public void showXiaoGuoBG()
	{
		if (StaticData.isWater || StaticData.isFire || StaticData.isWind) {
			_xiaoguo_bg.gameObject.SetActive(true);
		} else {
			_xiaoguo_bg.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Sets each panel's visibility directly from its flag, with no close animation, then updates
	/// the background.
	/// </summary>
	public void showXiaoGuoUI()
	{
		_xiaoguo_1.gameObject.SetActive(StaticData.isWater);
		_xiaoguo_2.gameObject.SetActive(StaticData.isFire);
		_xiaoguo_3.gameObject.SetActive(StaticData.isWind);

		showXiaoGuoBG ();
	}

	/// <summary>
	/// Called only by name through Invoke in hideXiaoGuoUI, so renaming it silently stops that
	/// call. The shared index grows on each call, and every panel whose flag is off is moved to
	/// that sibling position before the panels are deactivated.
	/// </summary>
	void hideWater()
	{
		StaticData.xiaoguoUIIndex ++;
		if (!StaticData.isWater) {
			_xiaoguo_1.SetSiblingIndex (StaticData.xiaoguoUIIndex);	
		}
		if (!StaticData.isFire) {
			_xiaoguo_2.SetSiblingIndex (StaticData.xiaoguoUIIndex);	
		}
		if (!StaticData.isWind) {
			_xiaoguo_3.SetSiblingIndex (StaticData.xiaoguoUIIndex);	
		}

		_xiaoguo_1.gameObject.SetActive(StaticData.isWater);
		_xiaoguo_2.gameObject.SetActive(StaticData.isFire);
		_xiaoguo_3.gameObject.SetActive(StaticData.isWind);

		showXiaoGuoBG ();
	}

	/// <summary>
	/// Panels whose flag is off get their "isClose" animation now, and hideWater deactivates them
	/// after the 1.5 s delay. The order gives the animation time to play before the objects
	/// disappear.
	/// </summary>
	public void hideXiaoGuoUI()
	{
		Invoke ("hideWater", 1.5f);

		if (!StaticData.isWater) 
		{
			_xiaoguo_1.gameObject.GetComponent<Animator>().SetBool("isClose", true);	
		} 
		if (!StaticData.isFire) 
		{
			_xiaoguo_2.gameObject.GetComponent<Animator>().SetBool("isClose", true);
		}
		if (!StaticData.isWind) 
		{
			_xiaoguo_3.gameObject.GetComponent<Animator>().SetBool("isClose", true);
		}
	}

	/// <summary>
	/// Shows the count as one digit sprite and saves it. Counts of 10 or more show the sprite at
	/// index 9; for example, a count of 12 shows index 9 and a count of 4 shows index 4. The counts
	/// are expected to be non-negative, and type codes other than 1 to 3 do nothing.
	/// </summary>
	public void showDaoJuCount(int type)
	{
		if (type == 1) 
		{
			if (StaticData.boardCount >= 10) 
			{
				board_num.sprite = InitResources.Instance.numberSprites2 [9];
			} else 
			{
				board_num.sprite = InitResources.Instance.numberSprites2 [StaticData.boardCount];
			}
			SaveData.Instance._saveData_one ("boardCount", StaticData.boardCount);
		} else if (type == 2) 
		{
			if (StaticData.movePanelCount >= 10) 
			{
				movePanel_num.sprite = InitResources.Instance.numberSprites2 [9];
			} else 
			{
				movePanel_num.sprite = InitResources.Instance.numberSprites2 [StaticData.movePanelCount];
			}
			SaveData.Instance._saveData_one ("movePanelCount", StaticData.movePanelCount);
		} else if (type == 3) 
		{
			if (StaticData.basketCount >= 10) 
			{
				basket_num.sprite = InitResources.Instance.numberSprites2 [9];
			} else 
			{
				basket_num.sprite = InitResources.Instance.numberSprites2 [StaticData.basketCount];
			}
			SaveData.Instance._saveData_one ("basketCount", StaticData.basketCount);
		} 
	}

	/// <summary>
	/// Sets the shared total, saves it, renders the digits and reports the value to the ad manager
	/// under today's date. Callers change the coin total through this method, so display, storage
	/// and report stay together.
	/// </summary>
	public void showCoinNumber(int number)
	{
		StaticData.currentTotalCoins = number;
		SaveData.Instance._saveData_one ("currentTotalCoins", StaticData.currentTotalCoins);
		CommonUtil.ChangeNumberToSprite 
			(InitResources.Instance.numberSprites1, _coinNumberTrans, number);

		if (MonoBehaviourSingleton<AdManager>.Instance)
			MonoBehaviourSingleton<AdManager>.Instance.SaveDataToFireBase (StaticData.userID, DateTime.Now.ToString ("yyyy-MM-dd"), "Coin", StaticData.currentTotalCoins.ToString ());
	}

	/// <summary>
	/// Same steps as showCoinNumber, applied to the magic-coin total, its own digit list and its
	/// own save and report keys.
	/// </summary>
	public void showMagicCoinNumber(int number)
	{
		StaticData.currentTotalMagicCoin = number;
		SaveData.Instance._saveData_one ("currentTotalMagicCoin", StaticData.currentTotalMagicCoin);
		CommonUtil.ChangeNumberToSprite 
			(InitResources.Instance.numberSprites1, _magicCoinNumberTrans, number);
		if (MonoBehaviourSingleton<AdManager>.Instance)
			MonoBehaviourSingleton<AdManager>.Instance.SaveDataToFireBase (StaticData.userID, DateTime.Now.ToString ("yyyy-MM-dd"), "MagicCoin", StaticData.currentTotalMagicCoin.ToString ());
	}

	/// <summary>
	/// Returns early while isBreak is set. Below the wall level it only shows a tip. Otherwise it
	/// uses one board if there is one: it raises the board, decrements and saves the count, and
	/// plays animation 17. With none left it opens the confirm tooltip with tooltipType 1 and
	/// daoJuType 1.
	/// </summary>
	public void OnClickBoard() 
	{
		if (StaticData.isBreak) 
		{
			return ;
		}

		if (StaticData.myPlayer.level < CommonConfig.OpenWallLevel) {
			ShowTips("Open this function you need level " + CommonConfig.OpenWallLevel);
			return;
		}

		if (image_WallState.gameObject.activeInHierarchy) {
			image_WallState.gameObject.SetActive(false);
		}

		if (StaticData.boardCount > 0) 
		{
			Board.Instance.MoveUp ();
			StaticData.boardCount--;
			showDaoJuCount(1);
			PlayerAnimator.Instance.playAttack(17);
			GoogleAnalyticsV4.instance.LogEvent ("buttons", "game", "wall", 0);
		} else 
		{
			StaticData.tooltipType = 1;
			StaticData.daoJuType = 1;
			ViewMgr.Instance.ShowView (ObjectName._canvas_tooltip_confirm, null, new LoadCanvasMainOptionsCallback ());
			PlayerAnimator.Instance.playAnger();
		}
	}

	/// <summary>
	/// Sets the game state to Shop and always opens the shop on the game-coin tab.
	/// </summary>
	public void OnClickCoin()
	{
		StaticData.currentGameState = StaticData.GameState.Shop;
		Canvas_Shop.gameObject.SetActive (true);
		OnClickShopTab ((int)TShopTabState.eShopTab_GameCoin);
	}

	/// <summary>
	/// Spending a basket adds 15 to basketTime rather than resetting it, so two quick uses give 30.
	/// With no baskets left it opens the confirm tooltip with tooltipType 3.
	/// </summary>
	private void OnClickBasket() 
	{
		if (StaticData.isBreak) 
		{
			return ;
		}
		if (StaticData.basketCount > 0) 
		{
			StaticData.basketCount--;
			showDaoJuCount(3);
			StaticData.basketTime += 15;;
			StaticData.isBasketScale = true;
			PlayerAnimator.Instance.playAttack(19);
			AudioManager.Instance.PlayAudio(20, this.transform.position, 4f);
			GoogleAnalyticsV4.instance.LogEvent ("buttons", "game", "basket", 0);
		} else 
		{
			StaticData.tooltipType = 3;
			StaticData.daoJuType = 1;
			ViewMgr.Instance.ShowView (ObjectName._canvas_tooltip_confirm, null, new LoadCanvasMainOptionsCallback ());
			PlayerAnimator.Instance.playAnger();
		}
	}

	/// <summary>
	/// Blocked while isBreak is set; otherwise opens the new slots view and logs the click.
	/// </summary>
	public void OnClickNewSlots()
	{
		if (StaticData.isBreak) 
		{
			return ;
		}
		ViewMgr.Instance.ShowView (ObjectName._Canvas_NewSlots, null, new LoadCanvasMainOptionsCallback ());
		GoogleAnalyticsV4.instance.LogEvent ("buttons", "game", "newslots", 0);
	}
	
	/// <summary>
	/// Blocked while isBreak is set; otherwise opens the menu view and logs the click.
	/// </summary>
	public void OnClickMenu() {
		if (StaticData.isBreak) 
		{
			return ;
		}
		
		ViewMgr.Instance.ShowView (ObjectName._Canvas_Menu, null);
		GoogleAnalyticsV4.instance.LogEvent ("buttons", "game", "menu", 0);
	}
	
	/// <summary>
	/// Same gating as OnClickBoard, with the push level and badge. Each use adds 10 to
	/// movePanelTime and sets isMoreMovePanelLength; with none left it opens the confirm tooltip
	/// with tooltipType 2.
	/// </summary>
	private void OnClickMovePanel() {
		if (StaticData.isBreak) 
		{
			return ;
		}

		if (StaticData.myPlayer.level < CommonConfig.OpenPushLevel) {
			ShowTips("Open this function you need level " + CommonConfig.OpenPushLevel);
			return;
		}

		if (image_PushState.gameObject.activeInHierarchy) {
			image_PushState.gameObject.SetActive(false);
		}

		if (StaticData.movePanelCount > 0) 
		{
			StaticData.movePanelCount--;
			showDaoJuCount(2);
			StaticData.movePanelTime += 10;;
			StaticData.isMoreMovePanelLength = true;
			PlayerAnimator.Instance.playAttack(18);
			AudioManager.Instance.PlayAudio(19, this.transform.position, 100f);
			GoogleAnalyticsV4.instance.LogEvent ("buttons", "game", "movepanel", 0);
		} else 
		{
			StaticData.tooltipType = 2;
			StaticData.daoJuType = 1;
			ViewMgr.Instance.ShowView (ObjectName._canvas_tooltip_confirm, null, new LoadCanvasMainOptionsCallback ());
			PlayerAnimator.Instance.playAnger();
		}
	}

	/// <summary>
	/// Also the target of the 20 s auto-close from OnClickKpacksackOpen. CancelInvoke clears every
	/// pending auto-close call, so a manual close leaves no timer behind. While isBreak is set the
	/// close returns early, and the panel stays open.
	/// </summary>
	void OnClickKpacksackClose() 
	{
		if (StaticData.isBreak) 
		{
			return ;
		}
		mAnima.SetBool ("isOpen", false);
		CancelInvoke ("OnClickKpacksackClose");
	}

	/// <summary>
	/// Earlier pending closes are not cancelled. If the panel is opened twice 5 s apart, it closes
	/// 20 s after the first open, and that close cancels the remaining call.
	/// </summary>
	public void OnClickKpacksackOpen() 
	{
		if (StaticData.isBreak) 
		{
			return ;
		}
		mAnima.SetBool ("isOpen", true);
		Invoke("OnClickKpacksackClose", 20f);
	}

	/// <summary>
	/// The quit prompt opens, preceded by an interstitial, only when the message tooltip does not
	/// exist yet or exists but is inactive; if it is already showing, only the analytics event is
	/// logged. In both opening cases the game state becomes messagetooltip.
	/// </summary>
	public void OnClickQuit() 
	{
		GoogleAnalyticsV4.instance.LogEvent ("buttons", "mainmenu", "quit", 0);
		if (Canvas_message_tooltip.Instance && !Canvas_message_tooltip.Instance.gameObject.activeInHierarchy) {
			if (MonoBehaviourSingleton<AdManager>.Instance)
				MonoBehaviourSingleton<AdManager>.Instance.ShowInterstitialAd ();
			ViewMgr.Instance.ShowView (ObjectName._canvas_message_tooltip, null, new LoadCanvasMainOptionsCallback ());
			StaticData.currentGameState = StaticData.GameState.messagetooltip;
		} else if (Canvas_message_tooltip.Instance == null) {	
			if (MonoBehaviourSingleton<AdManager>.Instance)
				MonoBehaviourSingleton<AdManager>.Instance.ShowInterstitialAd ();
			ViewMgr.Instance.ShowView (ObjectName._canvas_message_tooltip, null, new LoadCanvasMainOptionsCallback ());
			StaticData.currentGameState = StaticData.GameState.messagetooltip;
		}
	}
	/// <summary>
	/// Target of the 5 s timer set in OnClickSetting; it does nothing if the panel is already
	/// closed.
	/// </summary>
	private void CloseSetting() {
		if (setting_Anim.GetBool ("isOpen")) 
		{
			setting_Anim.SetBool ("isOpen", false);
		}
	}
	
	/// <summary>
	/// Every click restarts the 5 s auto-close by cancelling the old timer first, then toggles the
	/// panel. The toggle sprites are refreshed from PlayerPrefs in case the values changed
	/// elsewhere.
	/// </summary>
	private void OnClickSetting() 
	{
		GoogleAnalyticsV4.instance.LogEvent ("buttons", "mainmenu", "setting", 0);
		CancelInvoke ("CloseSetting");
		Invoke ("CloseSetting", 5f);

		if (setting_Anim.GetBool ("isOpen")) 
		{
			setting_Anim.SetBool ("isOpen", false);
		} else 
		{
			setting_Anim.SetBool ("isOpen", true);
		}

		if (PlayerPrefs.GetInt ("sound") == 0) 
		{
			img_sound.sprite = InitResources.Instance.soundSprites [0];
		} else 
		{
			img_sound.sprite = InitResources.Instance.soundSprites [1];
		}

		if (PlayerPrefs.GetInt ("shake") == 0) 
		{
			img_shake.sprite = InitResources.Instance.soundSprites [2];
		} else 
		{
			img_shake.sprite = InitResources.Instance.soundSprites [3];
		}
	}

	/// <summary>
	/// Any non-zero value becomes 0 and 0 becomes 1. The sprite is chosen by reading the stored
	/// value back.
	/// </summary>
	private void OnClickSound() 
	{
		GoogleAnalyticsV4.instance.LogEvent ("buttons", "setting", "sound", 0);
		if (PlayerPrefs.GetInt ("sound") == 0) 
		{
			PlayerPrefs.SetInt("sound", 1);
		} else 
		{
			PlayerPrefs.SetInt("sound", 0);
		}

		if (PlayerPrefs.GetInt ("sound") == 0) 
		{
			img_sound.sprite = InitResources.Instance.soundSprites [0];
		} else 
		{
			img_sound.sprite = InitResources.Instance.soundSprites [1];
		}

		MonoBehaviourSingleton<AdManager>.Instance.RandomShowInterstitialAd2();
	}

	/// <summary>
	/// Same toggle and sprite refresh as OnClickSound, for the "shake" key, with no ad request.
	/// </summary>
	private void OnClickShake()
	{
		GoogleAnalyticsV4.instance.LogEvent ("buttons", "setting", "shake", 0);
		if (PlayerPrefs.GetInt ("shake") == 0) 
		{
			PlayerPrefs.SetInt("shake", 1);
		} else 
		{
			PlayerPrefs.SetInt("shake", 0);
		}
				
		if (PlayerPrefs.GetInt ("shake") == 0) 
		{
			img_shake.sprite = InitResources.Instance.soundSprites [2];
		} else 
		{
			img_shake.sprite = InitResources.Instance.soundSprites [3];
		}
	}

	/// <summary>
	/// Hides the guide image only when it is present and active.
	/// </summary>
	public void CloseGuide()
	{
		if (image_Guide != null && image_Guide.gameObject.activeInHierarchy) {
			image_Guide.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Open state of the mode list: 0 means closed and 1 means open. No other value is handled, and
	/// nothing changes when anim_OpenDouble is missing.
	/// </summary>
	private int mLastAnim = 0;
	public void OnClickOpenDoubleButton()
	{
		if(image_ChangDoubleButton == null)
		{
			return ;
		}
		if(anim_OpenDouble)
		{
			if(mLastAnim == 0)
			{
				anim_OpenDouble.SetBool("isOpen", true);
				mLastAnim = 1;
				image_ChangDoubleButton.sprite = Resources.Load<Sprite>("UI/ChangeMode/Btn_CloseModeButton");
				GoogleAnalyticsV4.instance.LogEvent ("buttons", "mainmenu", "clickOpenDouble", 0);

				if (MonoBehaviourSingleton<AdManager>.Instance)
					MonoBehaviourSingleton<AdManager>.Instance.RandomShowInterstitialAd();
			}
			else if(mLastAnim == 1)
			{
				anim_OpenDouble.SetBool("isOpen", false);
				mLastAnim = 0;
				image_ChangDoubleButton.sprite = Resources.Load<Sprite>("UI/ChangeMode/Btn_OpenModeButton");
				GoogleAnalyticsV4.instance.LogEvent ("buttons", "mainmenu", "clickCloseDouble", 0);
			}
		}
	}
	
	/// <summary>
	/// The four mode buttons each pass their DoubleType to ChangeDoubleState, then log the click
	/// and ask for an interstitial.
	/// </summary>
	private void OnClickOpenDoubleNormal()
	{
		ChangeDoubleState(DoubleType.Normal);
		GoogleAnalyticsV4.instance.LogEvent ("buttons", "mainmenu", "clickDouble01", 0);
		MonoBehaviourSingleton<AdManager>.Instance.RandomShowInterstitialAd2();
	}
	
	private void OnClickOpenDouble1()
	{
		ChangeDoubleState(DoubleType.Double_1);
		GoogleAnalyticsV4.instance.LogEvent ("buttons", "mainmenu", "clickDouble02", 0);
		MonoBehaviourSingleton<AdManager>.Instance.RandomShowInterstitialAd2();
	}
	
	private void OnClickOpenDouble2()
	{
		ChangeDoubleState(DoubleType.Double_2);
		GoogleAnalyticsV4.instance.LogEvent ("buttons", "mainmenu", "clickDouble03", 0);
		MonoBehaviourSingleton<AdManager>.Instance.RandomShowInterstitialAd2();
	}
	
	private void OnClickOpenDouble3()
	{
		ChangeDoubleState(DoubleType.Double_3);
		GoogleAnalyticsV4.instance.LogEvent ("buttons", "mainmenu", "clickDouble05", 0);
		MonoBehaviourSingleton<AdManager>.Instance.RandomShowInterstitialAd2();
	}
	
	private void OnClickOpenCollection()
	{
		ViewMgr.Instance.ShowView (ObjectName._Canvas_Collection, null);
		GoogleAnalyticsV4.instance.LogEvent ("buttons", "mainmenu", "prizes", 0);
	}
	
	/// <summary>
	/// Always restores normal time, which ChangeDoubleState had paused. With no pending mode, for
	/// example after a not-enough result, nothing else happens. ChangeDouble must run before
	/// UpdateCurrentDoubleState and the background change, because both read
	/// GameLogic.CurDoubleType afterwards. Normal hides the basket; Double_1 to Double_4 show it.
	/// </summary>
	private void OnClickChangeDoubleYes()
	{
		Time.timeScale = 1f;
		if(mWaitChangeDoubleType != DoubleType.None)
		{
			if(mWaitChangeDoubleType == DoubleType.Normal)
			{
				GoogleAnalyticsV4.instance.LogEvent ("buttons", "clickChangeDouble", "Double01", 0);
			}
			else if(mWaitChangeDoubleType == DoubleType.Double_1)
			{
				GoogleAnalyticsV4.instance.LogEvent ("buttons", "clickChangeDouble", "Double02", 0);
			}
			else if(mWaitChangeDoubleType == DoubleType.Double_2)
			{
				GoogleAnalyticsV4.instance.LogEvent ("buttons", "clickChangeDouble", "Double03", 0);
			}
			else if(mWaitChangeDoubleType == DoubleType.Double_3)
			{
				GoogleAnalyticsV4.instance.LogEvent ("buttons", "clickChangeDouble", "Double05", 0);
			}
			MonoBehaviourSingleton<GameLogic>.Instance.ChangeDouble(mWaitChangeDoubleType);
			if(mWaitChangeDoubleType == DoubleType.Normal)
			{
				if (MonoBehaviourSingleton<NewBasket>.Instance)
					MonoBehaviourSingleton<NewBasket>.Instance.HideBasket ();
			}else if(mWaitChangeDoubleType == DoubleType.Double_1 || 
			         mWaitChangeDoubleType == DoubleType.Double_2 ||
			         mWaitChangeDoubleType == DoubleType.Double_3 ||
			         mWaitChangeDoubleType == DoubleType.Double_4)
			{
				if (MonoBehaviourSingleton<NewBasket>.Instance)
					MonoBehaviourSingleton<NewBasket>.Instance.ShowBasket ();
			}
			UpdateCurrentDoubleState();
			Tips_ChangeDouble.SetActive(false);
			mWaitChangeDoubleType = DoubleType.None;
			if(Canvas_Panel.Instance != null)
			{
				Canvas_Panel.Instance.ChangeBGByDoubleType(MonoBehaviourSingleton<GameLogic>.Instance.CurDoubleType);

			}			
		}
	}
	
	/// <summary>
	/// Restores normal time and discards the pending mode without applying it.
	/// </summary>
	private void OnClickChangeDoubleNo()
	{
		Time.timeScale = 1f;
		mWaitChangeDoubleType = DoubleType.None;
		Tips_ChangeDouble.SetActive(false);
	}
	
	/// <summary>
	/// The preview is switched before GameLogic is asked. Time is paused only when the Yes button
	/// exists. IsSame resumes time and shows no popup. None keeps the chosen type. Back always sets
	/// Normal as the pending type, whatever type was clicked. Every not-enough result leaves no
	/// pending type and disables Yes, so only No can close the popup.
	/// </summary>
	private void ChangeDoubleState(DoubleType type)
	{
		if (Tips_ChangeDouble.activeInHierarchy) 
		{
			return;
		}

		if (doubleType) 
		{
			doubleType.SetActive(false);
			tripleType.SetActive (false);
			quintupleType.SetActive (false);
			normalType.SetActive (false);

			if (type == DoubleType.Double_1) 
			{
				doubleType.SetActive(true);
			}
			else if (type == DoubleType.Double_2) 
			{
				tripleType.SetActive(true);
			}
			else if (type == DoubleType.Double_3) 
			{
				quintupleType.SetActive(true);
			}
			else if (type == DoubleType.Normal) 
			{
				normalType.SetActive(true);
			}
		}

		ChangeDoubleError error = MonoBehaviourSingleton<GameLogic>.Instance.CheckChangeDouble(type);
		if(button_ChangeDoubleYes)
		{
			Time.timeScale = 0f;
			if(error == ChangeDoubleError.IsSame)
			{
				Time.timeScale = 1f;
				return ;
			}
			else if(error == ChangeDoubleError.None)
			{
				Tips_ChangeDouble.SetActive(true);
				mWaitChangeDoubleType = type;
				SetCoinAndMagicState(ChangeDoubleError.None);
				button_ChangeDoubleYes.interactable = true;
			}
			else if(error == ChangeDoubleError.Back)
			{
				Tips_ChangeDouble.SetActive(true);
				mWaitChangeDoubleType = DoubleType.Normal;
				SetCoinAndMagicState(ChangeDoubleError.Back);
				button_ChangeDoubleYes.interactable = true;
			}
			else if(error == ChangeDoubleError.CoinNotEnough)
			{
				Tips_ChangeDouble.SetActive(true);
				mWaitChangeDoubleType = DoubleType.None;
				SetCoinAndMagicState(ChangeDoubleError.CoinNotEnough);
				button_ChangeDoubleYes.interactable = false;
			}
			else if(error == ChangeDoubleError.MagicNotEnough)
			{
				Tips_ChangeDouble.SetActive(true);
				mWaitChangeDoubleType = DoubleType.None;
				SetCoinAndMagicState(ChangeDoubleError.MagicNotEnough);
				button_ChangeDoubleYes.interactable = false;
			}
			else if(error == ChangeDoubleError.CoinMagicNotEnough)
			{
				Tips_ChangeDouble.SetActive(true);
				mWaitChangeDoubleType = DoubleType.None;
				SetCoinAndMagicState(ChangeDoubleError.CoinMagicNotEnough);
				button_ChangeDoubleYes.interactable = false;
			}
		}
	}
	
	/// <summary>
	/// Both images are first reset to opaque white, so an earlier Back result does not leave them
	/// invisible. Back then makes them fully transparent; the other results show right or wrong
	/// tags for coins and magic separately.
	/// </summary>
	private void SetCoinAndMagicState(ChangeDoubleError error)
	{
		if(image_CoinState && image_MagicState)
		{
			image_CoinState.color = new Color(1f, 1f, 1f, 1f);
			image_MagicState.color = new Color(1f, 1f, 1f, 1f);
			if(error == ChangeDoubleError.None)
			{
				image_CoinState.sprite = Resources.Load<Sprite>("UI/ChangeMode/Tag_Right");
				image_MagicState.sprite = Resources.Load<Sprite>("UI/ChangeMode/Tag_Right");
			}
			else if(error == ChangeDoubleError.CoinNotEnough)
			{
				image_CoinState.sprite = Resources.Load<Sprite>("UI/ChangeMode/Tag_Wrong");
				image_MagicState.sprite = Resources.Load<Sprite>("UI/ChangeMode/Tag_Right");
			}
			else if(error == ChangeDoubleError.MagicNotEnough)
			{
				image_CoinState.sprite = Resources.Load<Sprite>("UI/ChangeMode/Tag_Right");
				image_MagicState.sprite = Resources.Load<Sprite>("UI/ChangeMode/Tag_Wrong");
			}
			else if(error == ChangeDoubleError.CoinMagicNotEnough)
			{
				image_CoinState.sprite = Resources.Load<Sprite>("UI/ChangeMode/Tag_Wrong");
				image_MagicState.sprite = Resources.Load<Sprite>("UI/ChangeMode/Tag_Wrong");
			}
			else if(error == ChangeDoubleError.Back)
			{
				image_CoinState.color = new Color(0f, 0f, 0f, 0f);
				image_MagicState.color = new Color(0f, 0f, 0f, 0f);
			}
		}
	}
	
	/// <summary>
	/// The marker is reparented under the button of the current mode and its local position is set
	/// to zero, so it sits centred on that button. It also gets that mode's tag sprite and title.
	/// For any other type, including Double_4, the marker, tag and title are left as they were.
	/// </summary>
	private void UpdateCurrentDoubleState()
	{
		if(image_CurDoubleState == null || image_CurDoubleType == null)
		{
			return ;
		}
		if(MonoBehaviourSingleton<GameLogic>.Instance.CurDoubleType == DoubleType.Normal)
		{
			image_CurDoubleState.gameObject.transform.parent = button_DoubleNormal.gameObject.transform;
			image_CurDoubleState.gameObject.transform.localPosition = Vector3.zero;
			image_CurDoubleState.sprite = ResourceManager.Load<Sprite> (ResourceType.ChangeMode, "Btn_NormalMode_Tag");
			image_CurDoubleType.sprite = ResourceManager.Load<Sprite> (ResourceType.ChangeMode, "Spr_NormalMode_Title");
		}else if(MonoBehaviourSingleton<GameLogic>.Instance.CurDoubleType == DoubleType.Double_1)
		{
			image_CurDoubleState.gameObject.transform.parent = button_Double1.gameObject.transform;
			image_CurDoubleState.gameObject.transform.localPosition = Vector3.zero;
			image_CurDoubleState.sprite = ResourceManager.Load<Sprite> (ResourceType.ChangeMode, "Btn_DoubleMode_Tag");
			image_CurDoubleType.sprite = ResourceManager.Load<Sprite> (ResourceType.ChangeMode, "Spr_DoubleMode_Title");
		}else if(MonoBehaviourSingleton<GameLogic>.Instance.CurDoubleType == DoubleType.Double_2)
		{
			image_CurDoubleState.gameObject.transform.parent = button_Double2.gameObject.transform;
			image_CurDoubleState.gameObject.transform.localPosition = Vector3.zero;
			image_CurDoubleState.sprite = ResourceManager.Load<Sprite> (ResourceType.ChangeMode, "Btn_TripleMode_Tag");
			image_CurDoubleType.sprite = ResourceManager.Load<Sprite> (ResourceType.ChangeMode, "Spr_TripleMode_Title");
		}else if(MonoBehaviourSingleton<GameLogic>.Instance.CurDoubleType == DoubleType.Double_3)
		{
			image_CurDoubleState.gameObject.transform.parent = button_Double3.gameObject.transform;
			image_CurDoubleState.gameObject.transform.localPosition = Vector3.zero;
			image_CurDoubleState.sprite = ResourceManager.Load<Sprite> (ResourceType.ChangeMode, "Btn_QuintupleMode_Tag");
			image_CurDoubleType.sprite = ResourceManager.Load<Sprite> (ResourceType.ChangeMode, "Spr_QuintupleMode_Title");
		}

	}

	/// <summary>
	/// The six buy buttons pass slot indices 0 to 5 to OnClickBuyItem.
	/// </summary>
	public void OnClickBuyItem1()
	{
		OnClickBuyItem (0);
	}
	
	public void OnClickBuyItem2()
	{
		OnClickBuyItem (1);
	}
	
	public void OnClickBuyItem3()
	{
		OnClickBuyItem (2);
	}
	
	public void OnClickBuyItem4()
	{
		OnClickBuyItem (3);
	}
	
	public void OnClickBuyItem5()
	{
		OnClickBuyItem (4);
	}
	
	public void OnClickBuyItem6()
	{
		OnClickBuyItem (5);
	}
	
	public void OnClickShopTab1()
	{
		OnClickShopTab ((int)TShopTabState.eShopTab_GameCoin);
	}
	
	public void OnClickShopTab2()
	{
		OnClickShopTab ((int)TShopTabState.eShopTab_MagicCoin);
	}
	
	public void OnClickShopTab3()
	{
		OnClickShopTab ((int)TShopTabState.eShopTab_Diamonds);
	}
	
	public void OnClickShopTab4()
	{
		OnClickShopTab ((int)TShopTabState.eShopTab_More);
	}
	/// <summary>
	/// The tab is stored before the branch, so an unknown nType changes the state but leaves the
	/// display as it was. Each branch rewrites every slot text and sprite, which slots are visible,
	/// the tab sprites (suffix _0 for the selected tab, _1 for the others), and the extra controls.
	/// The purchase itself is decided later by tooltipType and ShopItemType, not by these texts.
	/// </summary>
	public void OnClickShopTab(int nType)
	{
		nShopTabState = nType;
		if(nType == (int)TShopTabState.eShopTab_GameCoin)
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

			bShopTab1.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_CoinTag_0");
			bShopTab2.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_MagicCoinTag_1");
			bShopTab3.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_DiamondsTag_1");
			bShopTab4.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_MoreTag_1");
			
			button_ShopCancel.gameObject.SetActive(true);
			button_ShopCance2.gameObject.SetActive(false);
			button_gotoHttp1.gameObject.SetActive(false);
			button_gotoHttp2.gameObject.SetActive(false);
			obj_ShopMoney.SetActive(false);
			text_Shop4.gameObject.SetActive(false);
		}else if(nType == (int)TShopTabState.eShopTab_MagicCoin)
		{
			// On this tab slot 6 is hidden, and UpdateShopItemTime times slots 1 to 5.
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
			obj_ShopItem6.SetActive(false);
			
			bShopTab1.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_CoinTag_1");
			bShopTab2.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_MagicCoinTag_0");
			bShopTab3.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_DiamondsTag_1");
			bShopTab4.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_MoreTag_1");
			
			button_ShopCancel.gameObject.SetActive(true);
			button_ShopCance2.gameObject.SetActive(false);
			button_gotoHttp1.gameObject.SetActive(false);
			button_gotoHttp2.gameObject.SetActive(false);
			obj_ShopMoney.SetActive(false);
			text_Shop4.gameObject.SetActive(false);
		}else if(nType == (int)TShopTabState.eShopTab_Diamonds)
		{
			// Diamond tab: shows the second cancel button and the first link button, and displays
			// a shared value read under BlueDiamondName with a default of 0.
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
			obj_ShopItem6.SetActive(false);
			
			bShopTab1.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_CoinTag_1");
			bShopTab2.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_MagicCoinTag_1");
			bShopTab3.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_DiamondsTag_0");
			bShopTab4.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_MoreTag_1");
			
			button_ShopCancel.gameObject.SetActive(false);
			button_ShopCance2.gameObject.SetActive(true);
			button_gotoHttp1.gameObject.SetActive(true);
			button_gotoHttp2.gameObject.SetActive(false);
			obj_ShopMoney.SetActive(true);
			text_Shop4.gameObject.SetActive(false);
			Image_ShopMoneyType.sprite = Resources.Load<Sprite>("UI/Item/Item_Coin");
			int shareCoin = 0;
			shareCoin = GoogleAnalyticsV4.instance.GetShareValue (CommonConfig.BlueDiamondName, 0);
			text_MoneyType.text = shareCoin.ToString();
		}else if(nType == (int)TShopTabState.eShopTab_More)
		{
			// All six slots are hidden here; only the second cancel button, the second link
			// button, the money row with "0" and text_Shop4 are visible.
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
			Image_ShopMoneyType.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
			text_MoneyType.text = "0";
		}
	}
	
	/// <summary>
	/// Goes through the static Instance rather than this. Each timed slot is locked for 28800 s (8
	/// h) after its stored purchase time. For example, a purchase 2:30:15 ago gives 28800 - 9015 =
	/// 19785 s: hour 5, minute 1785 / 60 = 29, second 45, shown as "5:29:45". The parts are not
	/// zero-padded, so 5 h 3 min 7 s reads "5:3:7".
	/// </summary>
	public void UpdateShopItemTime()
	{
		if(Instance.ShopTabState == (int)TShopTabState.eShopTab_MagicCoin)
		{
			TimeSpan s1 = DateTime.Now - StaticData.MagicCoinShopItem1;
			int second = 28800 - (int)Math.Floor(s1.TotalSeconds);
			if(second > 0)
			{
				int hour = second / 60 / 60;
				int minute = (second - hour * 60 * 60) / 60;
				int outSecond = second - hour * 60 * 60 - minute * 60;
				
				tTimeText1.text = hour.ToString() +":" + minute.ToString() + ":" + outSecond.ToString();
				tTimeText1.gameObject.SetActive(true);
				
				// Disabling the Button component stops clicks without changing its look, unlike
				// setting interactable.
				button_BuyItem1.enabled = false;
			}else
			{
				tTimeText1.gameObject.SetActive(false);
				button_BuyItem1.enabled = true;
			}
			
			TimeSpan s2 = DateTime.Now - StaticData.MagicCoinShopItem2;
			second = 28800 - (int)Math.Floor(s2.TotalSeconds);
			if(second > 0)
			{
				int hour = second / 60 / 60;
				int minute = (second - hour * 60 * 60) / 60;
				int outSecond = second - hour * 60 * 60 - minute * 60;
				
				tTimeText2.text = hour.ToString() +":" + minute.ToString() + ":" + outSecond.ToString();
				tTimeText2.gameObject.SetActive(true);
				
				button_BuyItem2.enabled = false;
			}else
			{
				tTimeText2.gameObject.SetActive(false);
				button_BuyItem2.enabled = true;
			}
			
			TimeSpan s3 = DateTime.Now - StaticData.MagicCoinShopItem3;
			second = 28800 - (int)Math.Floor(s3.TotalSeconds);
			if(second > 0)
			{
				int hour = second / 60 / 60;
				int minute = (second - hour * 60 * 60) / 60;
				int outSecond = second - hour * 60 * 60 - minute * 60;
				
				tTimeText3.text = hour.ToString() +":" + minute.ToString() + ":" + outSecond.ToString();
				tTimeText3.gameObject.SetActive(true);
				
				button_BuyItem3.enabled = false;
			}else
			{
				tTimeText3.gameObject.SetActive(false);
				button_BuyItem3.enabled = true;
			}
			
			TimeSpan s4 = DateTime.Now - StaticData.MagicCoinShopItem4;
			second = 28800 - (int)Math.Floor(s4.TotalSeconds);
			if(second > 0)
			{
				int hour = second / 60 / 60;
				int minute = (second - hour * 60 * 60) / 60;
				int outSecond = second - hour * 60 * 60 - minute * 60;
				
				tTimeText4.text = hour.ToString() +":" + minute.ToString() + ":" + outSecond.ToString();
				tTimeText4.gameObject.SetActive(true);
				
				button_BuyItem4.enabled = false;
			}else
			{
				tTimeText4.gameObject.SetActive(false);
				button_BuyItem4.enabled = true;
			}
			
			TimeSpan s5 = DateTime.Now - StaticData.MagicCoinShopItem5;
			second = 28800 - (int)Math.Floor(s5.TotalSeconds);
			if(second > 0)
			{
				int hour = second / 60 / 60;
				int minute = (second - hour * 60 * 60) / 60;
				int outSecond = second - hour * 60 * 60 - minute * 60;
				
				tTimeText5.text = hour.ToString() +":" + minute.ToString() + ":" + outSecond.ToString();
				tTimeText5.gameObject.SetActive(true);
				
				button_BuyItem5.enabled = false;
			}else
			{
				tTimeText5.gameObject.SetActive(false);
				button_BuyItem5.enabled = true;
			}
		}else
		{
			tTimeText1.gameObject.SetActive(false);
			tTimeText2.gameObject.SetActive(false);
			tTimeText3.gameObject.SetActive(false);
			tTimeText4.gameObject.SetActive(false);
			tTimeText5.gameObject.SetActive(false);
			tTimeText6.gameObject.SetActive(false);
			
			button_BuyItem1.enabled = true;
			button_BuyItem2.enabled = true;
			button_BuyItem3.enabled = true;
			button_BuyItem4.enabled = true;
			button_BuyItem5.enabled = true;
		}
	}
	
	public void OnClickGotoHttp1()
	{
	}
	
	public void OnClickGotoHttp2()
	{
	}
	
	/// <summary>
	/// Hides the shop and returns the game state to GameUI.
	/// </summary>
	public void OnClickCloseShop()
	{
		Canvas_Shop.SetActive (false);
		StaticData.currentGameState = StaticData.GameState.GameUI;
	}
	
	/// <summary>
	/// Sets the tooltip type from the current tab and the slot index in ShopItemType, then opens
	/// the shared confirm view, which reads both. An unknown tab leaves the previous tooltipType in
	/// place.
	/// </summary>
	private void OnClickBuyItem(int type)
	{
		if(nShopTabState == (int)TShopTabState.eShopTab_GameCoin)
		{
			StaticData.tooltipType = (int)e_tooltipType.eTooltip_BuyingCoin;
		}else if(nShopTabState == (int)TShopTabState.eShopTab_MagicCoin)
		{
			StaticData.tooltipType = (int)e_tooltipType.eTooltip_BuyingMagicCoin;
		}else if(nShopTabState == (int)TShopTabState.eShopTab_Diamonds)
		{
			StaticData.tooltipType = (int)e_tooltipType.eTooltip_BuyingBlueDiamond;
		}else if(nShopTabState == (int)TShopTabState.eShopTab_More)
		{
			StaticData.tooltipType = (int)e_tooltipType.eTooltip_BuyingGreenDiamond;
		}
		
		StaticData.ShopItemType = type;
		ViewMgr.Instance.ShowView (ObjectName._canvas_tooltip_confirm, null, new LoadCanvasMainOptionsCallback ());
		PlayerAnimator.Instance.playAnger();
	}

	/// <summary>
	/// The type is compared with the ExchangeType.Wall and ExchangeType.Push values; only those two
	/// badges can switch to the "new" sprite.
	/// </summary>
	public void ChangeFunctionButtonState(int type)
	{
		if (type == ExchangeType.Wall) {
			if (image_WallState != null) {
				image_WallState.sprite = ResourceManager.Load<Sprite>(ResourceType.UI, "Spr_New") ;
			}
		} else if(type == ExchangeType.Push) {
			if (image_PushState != null) {
				image_PushState.sprite = ResourceManager.Load<Sprite>(ResourceType.UI, "Spr_New") ;
			}
		}
	}

	public void ChangeAchievementButtonState()
	{
		if (button_Achievement != null) {
		}
	}

	/// <summary>
	/// Killing tweens on the transform first lets a new tip restart cleanly over one still
	/// shrinking. The tip appears at half scale, waits 1 s, then shrinks to zero in 0.01 s. It
	/// stays active at zero scale rather than being deactivated.
	/// </summary>
	public void ShowTips(string content)
	{
		if (go_Tips != null && text_Tips != null) {
			HOTween.Kill (go_Tips.transform);
			go_Tips.SetActive(true);
			go_Tips.gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
			text_Tips.text = content;
			TweenParms parms = new TweenParms();
			parms.Prop("localScale",Vector3.zero);
			parms.Ease(EaseType.EaseOutCubic);
			parms.Delay(1f);
			HOTween.To(go_Tips.transform, 0.01f, parms);
		}
	}

	/// <summary>
	/// Opens the turntable only while at least one turntable is left; otherwise shows a tip and
	/// leaves the game state unchanged.
	/// </summary>
	public void OnClickTurntable()
	{
		if (StaticData.turntableCount > 0) {
			ViewMgr.Instance.ShowView (ObjectName._Canvas_NewTurntable, null);
			StaticData.currentGameState = StaticData.GameState.Canvas_NewTurntable;
		} else {
			ShowTips("Turntable is not enough !");
		}


	}

	/// <summary>
	/// Does nothing when GameLogic has no package name waiting; otherwise asks the ad manager to
	/// open the store page for it.
	/// </summary>
	public void OnClickMoreGame()
	{
		if (string.IsNullOrEmpty (MonoBehaviourSingleton<GameLogic>.Instance.WaitDownloadPackageName)) {
			return;
		}

		MonoBehaviourSingleton<AdManager>.Instance.OpenGooglePlay (MonoBehaviourSingleton<GameLogic>.Instance.WaitDownloadPackageName);	

		GoogleAnalyticsV4.instance.LogEvent ("buttons", "click", "DownloadGame", 0);
	}

	/// <summary>
	/// Only hides the reward panel.
	/// </summary>
	public void OnClickGetMoreGameReward()
	{
		HideGetMoreGameReward ();
	}
	
	public void ShowGetMoreGameReward()
	{
		if (go_GetMoreGameReward != null) {
			go_GetMoreGameReward.SetActive(true);
		}
	}

	public void HideGetMoreGameReward()
	{
		if (go_GetMoreGameReward != null) {
			go_GetMoreGameReward.SetActive(false);	
		}
	}

	/// <summary>
	/// Listener passed to ShowView by the tooltip, slots and quit calls; both callbacks are empty,
	/// so the result of those view loads is ignored.
	/// </summary>
	public class LoadCanvasMainOptionsCallback : ViewMgr.IShowViewListener
	{
		public void Failure ()
		{
		}
		
		public void Succeed (BaseUI view)
		{
			
		}
	}
}
