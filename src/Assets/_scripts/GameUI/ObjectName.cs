/*
 * Collects the string names and tags used to find and identify game objects, UI canvases and their
 * children, plus one helper that maps a coin object's name to a zero-based slot index. The first
 * group are consts, compiled into every caller. The rest are static string fields, which can be
 * reassigned at run time and are read at each use. getCoinIndex relies on coin names following the
 * Prefix_Value pattern of the Coin_ and MagicCoin_ constants.
 */
using UnityEngine;

public static class ObjectName{

	public const string Coin_1 = "Coin_1";
	public const string Coin_2 = "Coin_2";
	public const string Coin_3 = "Coin_3";
	public const string Coin_5 = "Coin_5";
	public const string Coin_10 = "Coin_10";
	
	public const string MagicCoin_1 = "MagicCoin_1";
	public const string MagicCoin_2 = "MagicCoin_2";
	public const string MagicCoin_3 = "MagicCoin_3";
	public const string MagicCoin_5 = "MagicCoin_5";
	public const string MagicCoin_10 = "MagicCoin_10";
	public const string MagicCoin_15 = "MagicCoin_15";

	/// <summary>
	/// The field names start with lower-case "pebble" but the values are capitalised, so compare
	/// against the values: pebble_1 is "Pebble_1".
	/// </summary>
	public const string pebble_1 = "Pebble_1";
	public const string pebble_2 = "Pebble_2";
	public const string pebble_3 = "Pebble_3";
	public const string pebbleTag = "Pebble";

	public const string Item_Slot = "Item_Slot";
	public const string Item_Box = "Item_Box";
	public const string ItemTag = "Item";
	/// <summary>
	/// Item values do not follow the field names. Energy and experience items use a two-digit
	/// suffix such as "Energy_01", and the gemstones are named "diamond_" plus a colour.
	/// </summary>
	public const string Item_Energy1 = "Energy_01";
	public const string Item_Energy2 = "Energy_02";
	public const string Item_Energy3 = "Energy_03";
	public const string Item_Exp1 = "Exp_01";
	public const string Item_Exp2 = "Exp_02";
	public const string Item_Exp3 = "Exp_03";
	public const string Item_Gemstone_Blue = "diamond_blue";
	public const string Item_Gemstone_Green = "diamond_green";
	public const string Item_Gemstone_Red = "diamond_red";


	public const string CollectionTag = "Collection";
	/// <summary>
	/// Collection items are named by numeric ids: CollectionItem_n holds 1000 + n as text, so
	/// CollectionItem_16 is "1016".
	/// </summary>
	public const string CollectionItem_1 = "1001";
	public const string CollectionItem_2 = "1002";
	public const string CollectionItem_3 = "1003";
	public const string CollectionItem_4 = "1004";
	public const string CollectionItem_5 = "1005";
	public const string CollectionItem_6 = "1006";
	public const string CollectionItem_7 = "1007";
	public const string CollectionItem_8 = "1008";
	public const string CollectionItem_9 = "1009";
	public const string CollectionItem_10 = "1010";
	public const string CollectionItem_11 = "1011";
	public const string CollectionItem_12 = "1012";
	public const string CollectionItem_13 = "1013";
	public const string CollectionItem_14 = "1014";
	public const string CollectionItem_15 = "1015";
	public const string CollectionItem_16 = "1016";



	/// <summary>
	/// From here on the values are static fields, not constants, so any code can change them and
	/// every later lookup sees the new value.
	/// </summary>
	public static string CoinTag = "gold";
	public static string MagicCoinTag = "magicCoin";
	public static string ShakePanelTag = "shakePanel";
	public static string ShakePanelColliderTag = "shakePanelCollider";
	public static string ShakePanelObjectTag = "shakePanelObject";
	public static string FormDownColliderTag = "formDownCollider";

	/// <summary>
	/// Slot names are spelled-out numbers, "one" to "three", unlike the numbered coin and pebble
	/// names.
	/// </summary>
	public static string slot_one = "one";
	public static string slot_two = "two";
	public static string slot_three = "three";
	

	public static string meteoroliteName = "meteorolite";


	public static string _Canvas_GameUI = "Canvas_GameUI";

	public static string ui_coinNmmber = "CoinNumber";
	public static string ui_magicCoinNumber = "MagicCoinNumber";
	public static string ui_packsackOpen_Btn = "PacksackOpen_Btn";
	public static string ui_quit_Btn = "Quit_Btn";
	public static string ui_sound_Btn = "Sound_Btn";
	public static string ui_packsack_BG = "Packsack_BG";
	public static string ui_board_Btn = "Board_Btn";
	public static string ui_movePanel_Btn = "MovePanel_Btn";
	public static string ui_basket_Btn = "Basket_Btn";
	public static string ui_packsackClose_Btn = "PacksackClose_Btn";
	public static string ui_Coin_Btn = "Coin_Btn";
	public static string ui_setting_Btn = "Setting_Btn";
	public static string ui_Shake_Btn = "Shake_Btn";
	public static string ui_setting_Bg = "Setting_bg";
	public static string ui_Help_Btn = "Help_Btn";


	public static string _canvas_tooltip_confirm = "Canvas_tooltip_confirm";
	public static string _tooltip_tooltip_bg = "tooltip_bg";
	public static string _tooltip_daoju = "daoju";
	public static string _tooltip_numberBg = "numberBg";
	public static string _tooltip_btn_confirm = "btn_confirm";
	public static string _tooltip_btn_confirm1 = "btn_confirm1";
	public static string _tooltip_btn_cancel = "btn_cancel";
	public static string _tooltip_Coin_Insufficient = "Coin_Insufficient";
	public static string _canvas_BG = "Canvas_BG";
	public static string _canvas_BG_createCD_BG = "createCD_BG";
	
	public static string _canvas_BG_experience_BG = "experience_BG";
	public static string _canvas_BG_cakes = "cakes";
	public static string _canvas_BG_progressBar = "progressBar";
	public static string _canvas_BG_number_BG = "number_BG";
	public static string _canvas_BG_level = "level_num";
	public static string _canvas_BG_star = "stars";

	
	public static string _Canvas_Turntable = "Canvas_Turntable";
	public static string _Canvas_Turntable_turntable = "turntable";
	public static string _Canvas_Turntable_pan = "pan";
	public static string _Canvas_Turntable_panMask = "panMask";
	public static string _Canvas_Turntable_pointer = "pointer";
	public static string _Canvas_Turntable_show_msg = "show_msg";
	public static string _Canvas_Turntable_btn_start = "btn_start";
	public static string _Canvas_Turntable_tooltip = "tooltip";
	

	public static string _Canvas_Panel = "Canvas_Panel";
	public static string _Canvas_ChouJiang = "Canvas_ChouJiang";
	public static string _Canvas_Loading = "Canvas_Loading";
	public static string _Canvas_OnlineRewardHelp = "Canvas_OnlineRewardsHelp";
	public static string _Canvas_OnlineReward = "Canvas_OnlineRewards";
	public static string _Canvas_Collection = "Canvas_Collection";
	public static string _Canvas_Shop = "Canvas_Shop";
	public static string _Canvas_Quest = "Canvas_Quest";
	public static string _Canvas_Achievement = "Canvas_Achievement";
	public static string _Canvas_PushGift = "Canvas_PushGift";
	public static string _Canvas_NewSlots = "Canvas_NewSlots";
	public static string _Canvas_Menu = "Canvas_Menu";
	public static string _Canvas_GM = "Canvas_GM";
	public static string _canvas_message_tooltip = "Canvas_message_tooltip";
	public static string _canvas_message_tooltip_yes_btn = "yes_btn";
	public static string _canvas_message_tooltip_no_btn = "no_btn";
	/// <summary>
	/// Both _Canvas_Turntable_tooltip and this field hold "tooltip", so the value alone does not
	/// tell which canvas a found child belongs to.
	/// </summary>
	public static string _canvas_message_tooltip_tooltip = "tooltip";
	public static string _Canvas_RewardTips = "Canvas_RewardTips";
	public static string _canvas_GetDaoJu = "Canvas_GetDaoJu";
	public static string _Canvas_NewTurntable = "Canvas_NewTurntable";
	public static string _Cake1 = "Cake_1";
	public static string _Cake2 = "Cake_2";
	public static string _Cake3 = "Cake_3";
	public static string _Cake4 = "Cake_4";
	public static string _Cake5 = "Cake_5";


	public static string _daoJu_Inhale = "Inhale_daoJu";
	public static string _daoJu_meteorolite = "meteorolite_daoJu";
	public static string _Inhale = "Inhale";

	public static string _canvas_LaBa = "Canvas_LaBa";
	public static string _getCount = "getCount";
	public static string _PS_pre = "PS_pre";

	public static string _awardMsg = "awardMsg";
	public static string _canvas_Help = "Canvas_Help";


	/// <summary>
	/// index and coinValue are static scratch fields shared by every call. Each call overwrites
	/// both, so they only hold meaningful values right after the most recent call.
	/// </summary>
	private static int index;
	private static int coinValue;
	/// <summary>
	/// Maps a coin name to a zero-based position among the values 1, 2, 3, 5, 10 and 15 by parsing
	/// the text after the first underscore. For example, "MagicCoin_15" splits to "15", case 15
	/// sets index 6 and the method returns 5; "Coin_1" returns 0. A value outside the list, such as
	/// "Coin_4", leaves index at 0 and returns -1. A name with no underscore throws
	/// IndexOutOfRangeException, and a non-numeric suffix throws FormatException.
	/// </summary>
	public static int getCoinIndex(string name)
	{

		index = 0; 
		coinValue = int.Parse(name.Split('_')[1]); 

		switch(coinValue)
		{
		case 1 : 
			index = 1; 
			break; 
		case 2 : 
			index = 2; 
			break; 
		case 3 : 
			index = 3; 
			break;
		case 5: 
			index = 4; 
			break; 
		case 10 : 
			index = 5; 
			break; 
		case 15 : 
			index = 6; 
			break;
		}

		return index - 1;
	}


}
