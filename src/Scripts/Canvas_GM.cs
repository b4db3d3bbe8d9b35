/*
 * Debug panel that grants items by name. Each of seven create buttons is bound to the dropdown at
 * the same index. On a click, the dropdown's shown caption text is passed to Create, which matches
 * it against fixed labels. A matching label raises the lifetime coin total and level, adds coin or
 * magic coin, throws coins or collection pieces into play, shows an award, or opens the push-gift
 * view. The close button hides the panel and returns the game state to GameUI.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Canvas_GM : BaseUI 
{
	public List<Dropdown> dropdownList;
	public List<Button> createButtonList;
	public Button button_Close;

	static Canvas_GM mInstance;
	public static Canvas_GM Instance {get {return mInstance;}}

	void Awake()
	{
		mInstance = this;
		Init();
	}

	void Init()
	{
		// The indices are literals, so createButtonList must hold at least seven buttons or Init
		// throws during Awake; a missing dropdownList entry is tolerated later in OnClickCreate.
		createButtonList[0].onClick.AddListener(() => OnClickCreate(0));
		createButtonList[1].onClick.AddListener(() => OnClickCreate(1));
		createButtonList[2].onClick.AddListener(() => OnClickCreate(2));
		createButtonList[3].onClick.AddListener(() => OnClickCreate(3));
		createButtonList[4].onClick.AddListener(() => OnClickCreate(4));
		createButtonList[5].onClick.AddListener(() => OnClickCreate(5));
		createButtonList[6].onClick.AddListener(() => OnClickCreate(6));

		button_Close.onClick.AddListener(OnClickClose);
	}

	void OnClickClose()
	{
		// Hiding alone does not change gameplay state, so the state is reset to GameUI here as
		// well.
		ViewMgr.Instance.HideView(ObjectName._Canvas_GM);
		StaticData.currentGameState = StaticData.GameState.GameUI;
	}

	void OnClickCreate(int index)
	{
		// A button whose index has no matching dropdown does nothing, with no error.
		if (index < dropdownList.Count){
			// captionText holds the label of the option currently selected, so the dropdown option
			// strings must match the Create labels exactly.
			Create(dropdownList[index].captionText.text);
		}
	}

	/// <summary>
	/// Labels are tested in order with CompareTo, where 0 means equal; a string that matches no
	/// label changes nothing.
	/// </summary>
	void Create(string itemName)
	{
		//Coin
		if(itemName.CompareTo("Accumulated Coin 1") == 0)
		{
			// Each "Accumulated Coin N" branch adds N to the lifetime total, passes the same N to
			// AddLevel, saves the new total under "GoldTotalCountLife" and redraws the progress
			// bar; for example, "Accumulated Coin 50" raises a total of 120 to 170 and passes 50
			// to AddLevel.
			StaticData.getGoldTotalCountLife += 1;
			GradeControl.instance.AddLevel(1);
			SaveData.Instance._saveData_one("GoldTotalCountLife", StaticData.getGoldTotalCountLife);
			Canvas_BG.Instance.showProgressBar();
		}else if(itemName.CompareTo("Accumulated Coin 5") == 0)
		{
			// Saving right after the increment keeps the stored total equal to the in-memory one,
			// even if the progress bar redraw fails.
			StaticData.getGoldTotalCountLife += 5;
			GradeControl.instance.AddLevel(5);
			SaveData.Instance._saveData_one("GoldTotalCountLife", StaticData.getGoldTotalCountLife);
			Canvas_BG.Instance.showProgressBar();
		}else if(itemName.CompareTo("Accumulated Coin 10") == 0)
		{
			StaticData.getGoldTotalCountLife += 10;
			GradeControl.instance.AddLevel(10);
			SaveData.Instance._saveData_one("GoldTotalCountLife", StaticData.getGoldTotalCountLife);
			Canvas_BG.Instance.showProgressBar();
		}else if(itemName.CompareTo("Accumulated Coin 50") == 0)
		{
			StaticData.getGoldTotalCountLife += 50;
			GradeControl.instance.AddLevel(50);
			SaveData.Instance._saveData_one("GoldTotalCountLife", StaticData.getGoldTotalCountLife);
			Canvas_BG.Instance.showProgressBar();
		}else if(itemName.CompareTo("Accumulated Coin 100") == 0)
		{
			StaticData.getGoldTotalCountLife += 100;
			GradeControl.instance.AddLevel(100);
			SaveData.Instance._saveData_one("GoldTotalCountLife", StaticData.getGoldTotalCountLife);
			Canvas_BG.Instance.showProgressBar();
		}else if(itemName.CompareTo("Accumulated Coin 1000") == 0)
		{
			StaticData.getGoldTotalCountLife += 1000;
			GradeControl.instance.AddLevel(1000);
			SaveData.Instance._saveData_one("GoldTotalCountLife", StaticData.getGoldTotalCountLife);
			Canvas_BG.Instance.showProgressBar();
		}else if(itemName.CompareTo("Accumulated Coin 10000") == 0)
		{
			// The largest step adds 10000; every step is applied on top of the current total, with
			// no upper bound checked here.
			StaticData.getGoldTotalCountLife += 10000;
			GradeControl.instance.AddLevel(10000);
			SaveData.Instance._saveData_one("GoldTotalCountLife", StaticData.getGoldTotalCountLife);
			Canvas_BG.Instance.showProgressBar();
		}
		//..Coin, MagicCoin
		else if(itemName.CompareTo("Add Coin 1") == 0)
		{
			// The "Add" coin branches go through addMagicOrCoin. The first argument selects the
			// currency: 0 for the coin labels and 1 for the MagicCoin labels. The second argument
			// is the amount.
			CalculateTotalCoin.addMagicOrCoin(0, 1);
		}
		else if(itemName.CompareTo("Add Coin 5") == 0)
		{
			CalculateTotalCoin.addMagicOrCoin(0, 5);
		}
		else if(itemName.CompareTo("Add Coin 10") == 0)
		{
			CalculateTotalCoin.addMagicOrCoin(0, 10);
		}
		else if(itemName.CompareTo("Add Coin 50") == 0)
		{
			CalculateTotalCoin.addMagicOrCoin(0, 50);
		}
		else if(itemName.CompareTo("Add Coin 100") == 0)
		{
			CalculateTotalCoin.addMagicOrCoin(0, 100);
		}
		else if(itemName.CompareTo("Add Coin 1000") == 0)
		{
			CalculateTotalCoin.addMagicOrCoin(0, 1000);
		}
		else if(itemName.CompareTo("Add MagicCoin 1") == 0)
		{
			// Same call as the coin branches with currency selector 1, so "Add MagicCoin 10"
			// passes (1, 10).
			CalculateTotalCoin.addMagicOrCoin(1, 1);
		}
		else if(itemName.CompareTo("Add MagicCoin 5") == 0)
		{
			CalculateTotalCoin.addMagicOrCoin(1, 5);
		}
		else if(itemName.CompareTo("Add MagicCoin 10") == 0)
		{
			CalculateTotalCoin.addMagicOrCoin(1, 10);
		}
		else if(itemName.CompareTo("Add MagicCoin 100") == 0)
		{
			CalculateTotalCoin.addMagicOrCoin(1, 100);
		}
		else if(itemName.CompareTo("Add MagicCoin 1000") == 0)
		{
			CalculateTotalCoin.addMagicOrCoin(1, 1000);
		}
		//Coin
		else if(itemName.CompareTo("Throw Coin 1 x 1") == 0)
		{
			// The "Throw" branches spawn coins of the given award type in play through
			// CreateManyCoin, rather than adding to a balance; "x 10" spawns ten Coin1 pieces.
			MonoBehaviourSingleton<GameLogic>.Instance.CreateManyCoin(ExchangeAward.AwardType.Coin1, 1);
		}
		else if(itemName.CompareTo("Throw Coin 1 x 10") == 0)
		{
			MonoBehaviourSingleton<GameLogic>.Instance.CreateManyCoin(ExchangeAward.AwardType.Coin1, 10);
		}
		else if(itemName.CompareTo("Throw Coin 1 x 50") == 0)
		{
			MonoBehaviourSingleton<GameLogic>.Instance.CreateManyCoin(ExchangeAward.AwardType.Coin1, 50);
		}

		else if(itemName.CompareTo("Throw Coin 2 x 1") == 0)
		{
			// Coin2, Coin3, Coin5 and Coin10 follow the same pattern, with counts of 1, 10 or 50
			// taken from the label's "x N" suffix.
			MonoBehaviourSingleton<GameLogic>.Instance.CreateManyCoin(ExchangeAward.AwardType.Coin2, 1);	
		}
		else if(itemName.CompareTo("Throw Coin 2 x 10") == 0)
		{
			MonoBehaviourSingleton<GameLogic>.Instance.CreateManyCoin(ExchangeAward.AwardType.Coin2, 10);
		}
		else if(itemName.CompareTo("Throw Coin 2 x 50") == 0)
		{
			MonoBehaviourSingleton<GameLogic>.Instance.CreateManyCoin(ExchangeAward.AwardType.Coin2, 50);
		}

		else if(itemName.CompareTo("Throw Coin 3 x 1") == 0)
		{
			MonoBehaviourSingleton<GameLogic>.Instance.CreateManyCoin(ExchangeAward.AwardType.Coin3, 1);	
		}
		else if(itemName.CompareTo("Throw Coin 3 x 10") == 0)
		{
			MonoBehaviourSingleton<GameLogic>.Instance.CreateManyCoin(ExchangeAward.AwardType.Coin3, 10);
		}
		else if(itemName.CompareTo("Throw Coin 3 x 50") == 0)
		{
			MonoBehaviourSingleton<GameLogic>.Instance.CreateManyCoin(ExchangeAward.AwardType.Coin3, 50);
		}

		else if(itemName.CompareTo("Throw Coin 5 x 1") == 0)
		{
			MonoBehaviourSingleton<GameLogic>.Instance.CreateManyCoin(ExchangeAward.AwardType.Coin5, 1);	
		}
		else if(itemName.CompareTo("Throw Coin 5 x 10") == 0)
		{
			MonoBehaviourSingleton<GameLogic>.Instance.CreateManyCoin(ExchangeAward.AwardType.Coin5, 10);
		}
		else if(itemName.CompareTo("Throw Coin 5 x 50") == 0)
		{
			MonoBehaviourSingleton<GameLogic>.Instance.CreateManyCoin(ExchangeAward.AwardType.Coin5, 50);
		}

		else if(itemName.CompareTo("Throw Coin 10 x 1") == 0)
		{
			MonoBehaviourSingleton<GameLogic>.Instance.CreateManyCoin(ExchangeAward.AwardType.Coin10, 1);	
		}
		else if(itemName.CompareTo("Throw Coin 10 x 10") == 0)
		{
			MonoBehaviourSingleton<GameLogic>.Instance.CreateManyCoin(ExchangeAward.AwardType.Coin10, 10);
		}
		else if(itemName.CompareTo("Throw Coin 10 x 50") == 0)
		{
			MonoBehaviourSingleton<GameLogic>.Instance.CreateManyCoin(ExchangeAward.AwardType.Coin10, 50);
		}

		//MagicCoin
		else if(itemName.CompareTo("Throw MagicCoin 1 x 1") == 0)
		{
			// MagicCoin1 and MagicCoin10 are thrown the same way as the plain coin types.
			MonoBehaviourSingleton<GameLogic>.Instance.CreateManyCoin(ExchangeAward.AwardType.MagicCoin1, 1);	
		}
		else if(itemName.CompareTo("Throw MagicCoin 1 x 10") == 0)
		{
			MonoBehaviourSingleton<GameLogic>.Instance.CreateManyCoin(ExchangeAward.AwardType.MagicCoin1, 10);
		}
		else if(itemName.CompareTo("Throw MagicCoin 1 x 50") == 0)
		{
			MonoBehaviourSingleton<GameLogic>.Instance.CreateManyCoin(ExchangeAward.AwardType.MagicCoin1, 50);
		}

		else if(itemName.CompareTo("Throw MagicCoin 10 x 1") == 0)
		{
			MonoBehaviourSingleton<GameLogic>.Instance.CreateManyCoin(ExchangeAward.AwardType.MagicCoin10, 1);	
		}
		else if(itemName.CompareTo("Throw MagicCoin 10 x 10") == 0)
		{
			MonoBehaviourSingleton<GameLogic>.Instance.CreateManyCoin(ExchangeAward.AwardType.MagicCoin10, 10);
		}
		else if(itemName.CompareTo("Throw MagicCoin 10 x 50") == 0)
		{
			MonoBehaviourSingleton<GameLogic>.Instance.CreateManyCoin(ExchangeAward.AwardType.MagicCoin10, 50);
		}

		//Meteorolite Push	 
		else if(itemName.CompareTo("Add Meteorolite") == 0)
		{
			// Item labels go through showAward, with the award enum cast to int and a count of 1.
			ExchangeAward.Instance.showAward((int)ExchangeAward.AwardType.Meteorite,1);
		}
		else if(itemName.CompareTo("Add Push") == 0)
		{
			ExchangeAward.Instance.showAward((int)ExchangeAward.AwardType.Push,1);
		}
		else if(itemName.CompareTo("Add Wall") == 0)
		{
			ExchangeAward.Instance.showAward((int)ExchangeAward.AwardType.Wall,1);
		}
		else if(itemName.CompareTo("Add Box") == 0)
		{
			ExchangeAward.Instance.showAward((int)ExchangeAward.AwardType.Box,1);
		}
		else if(itemName.CompareTo("Add Inhale") == 0)
		{
			// The "Inhale" label maps to the Magnet award type, so the label and the enum name
			// differ.
			ExchangeAward.Instance.showAward((int)ExchangeAward.AwardType.Magnet,1);
		}
		else if(itemName.CompareTo("Add Pebble") == 0)
		{
			// The "Pebble" label maps to an enum member with a different name, so search by this
			// label, not the enum name, when changing it.
			ExchangeAward.Instance.showAward((int)ExchangeAward.AwardType.魔法红水晶,1);
		}
		else if(itemName.CompareTo("Add Slot") == 0)
		{
			ExchangeAward.Instance.showAward((int)ExchangeAward.AwardType.Slot,1);
		}


		//Food
		else if(itemName.CompareTo("Add Waffle") == 0)
		{
			// Food labels use the same showAward call with count 1, one type per label.
			ExchangeAward.Instance.showAward((int)ExchangeAward.AwardType.Waffle,1);
		}
		else if(itemName.CompareTo("Add FiletOFish") == 0)
		{
			ExchangeAward.Instance.showAward((int)ExchangeAward.AwardType.FiletOFish,1);
		}
		else if(itemName.CompareTo("Add Doughnut") == 0)
		{
			ExchangeAward.Instance.showAward((int)ExchangeAward.AwardType.Doughnut,1);
		}
		else if(itemName.CompareTo("Add BigMac") == 0)
		{
			ExchangeAward.Instance.showAward((int)ExchangeAward.AwardType.BigMac,1);
		}
		else if(itemName.CompareTo("Add Sandwich") == 0)
		{
			ExchangeAward.Instance.showAward((int)ExchangeAward.AwardType.Sandwich,1);
		}

		//Collection
		else if(itemName.CompareTo("Add 1001") == 0)
		{
			// Collection labels pass the number in the label straight through as the collection
			// item id, 1001 through 1016.
			MonoBehaviourSingleton<GameLogic>.Instance.ThrowCollectionItem(1001);
		}
		else if(itemName.CompareTo("Add 1002") == 0)
		{
			MonoBehaviourSingleton<GameLogic>.Instance.ThrowCollectionItem(1002);
		}
		else if(itemName.CompareTo("Add 1003") == 0)
		{
			MonoBehaviourSingleton<GameLogic>.Instance.ThrowCollectionItem(1003);
		}
		else if(itemName.CompareTo("Add 1004") == 0)
		{
			MonoBehaviourSingleton<GameLogic>.Instance.ThrowCollectionItem(1004);
		}
		else if(itemName.CompareTo("Add 1005") == 0)
		{
			MonoBehaviourSingleton<GameLogic>.Instance.ThrowCollectionItem(1005);
		}

		else if(itemName.CompareTo("Add 1006") == 0)
		{
			MonoBehaviourSingleton<GameLogic>.Instance.ThrowCollectionItem(1006);
		}
		else if(itemName.CompareTo("Add 1007") == 0)
		{
			MonoBehaviourSingleton<GameLogic>.Instance.ThrowCollectionItem(1007);
		}
		else if(itemName.CompareTo("Add 1008") == 0)
		{
			MonoBehaviourSingleton<GameLogic>.Instance.ThrowCollectionItem(1008);
		}
		else if(itemName.CompareTo("Add 1009") == 0)
		{
			MonoBehaviourSingleton<GameLogic>.Instance.ThrowCollectionItem(1009);
		}
		else if(itemName.CompareTo("Add 1010") == 0)
		{
			MonoBehaviourSingleton<GameLogic>.Instance.ThrowCollectionItem(1010);
		}

		else if(itemName.CompareTo("Add 1011") == 0)
		{
			MonoBehaviourSingleton<GameLogic>.Instance.ThrowCollectionItem(1011);
		}
		else if(itemName.CompareTo("Add 1012") == 0)
		{
			MonoBehaviourSingleton<GameLogic>.Instance.ThrowCollectionItem(1012);
		}
		else if(itemName.CompareTo("Add 1013") == 0)
		{
			MonoBehaviourSingleton<GameLogic>.Instance.ThrowCollectionItem(1013);
		}
		else if(itemName.CompareTo("Add 1014") == 0)
		{
			MonoBehaviourSingleton<GameLogic>.Instance.ThrowCollectionItem(1014);
		}
		else if(itemName.CompareTo("Add 1015") == 0)
		{
			MonoBehaviourSingleton<GameLogic>.Instance.ThrowCollectionItem(1015);
		}

		else if(itemName.CompareTo("Add 1016") == 0)
		{
			MonoBehaviourSingleton<GameLogic>.Instance.ThrowCollectionItem(1016);
		}

		//Exp, Energy
		else if(itemName.CompareTo("Add Exp1") == 0)
		{
			// Exp and Energy levels 1–3 each map to their own award type, granted once per click.
			ExchangeAward.Instance.showAward((int)ExchangeAward.AwardType.EXP1,1);
		}
		else if(itemName.CompareTo("Add Exp2") == 0)
		{
			ExchangeAward.Instance.showAward((int)ExchangeAward.AwardType.EXP2,1);
		}
		else if(itemName.CompareTo("Add Exp3") == 0)
		{
			ExchangeAward.Instance.showAward((int)ExchangeAward.AwardType.EXP3,1);
		}
		else if(itemName.CompareTo("Add Energy1") == 0)
		{
			ExchangeAward.Instance.showAward((int)ExchangeAward.AwardType.Energy1,1);
		}
		else if(itemName.CompareTo("Add Energy2") == 0)
		{
			ExchangeAward.Instance.showAward((int)ExchangeAward.AwardType.Energy2,1);
		}
		else if(itemName.CompareTo("Add Energy3") == 0)
		{
			ExchangeAward.Instance.showAward((int)ExchangeAward.AwardType.Energy3,1);
		}
		else if(itemName.CompareTo("Open PushGift") == 0)
		{
			// Unlike the other labels, this one grants nothing. It opens the push-gift view,
			// passing null for its two middle arguments and true for the last.
			ViewMgr.Instance.ShowView(ObjectName._Canvas_PushGift, null, null, true);
		}
		else if(itemName.CompareTo("Add DiamondBlue") == 0)
		{
			// The "Diamond" labels map to the Gemstone award types of the same colour.
			ExchangeAward.Instance.showAward((int)ExchangeAward.AwardType.GemstoneBlue,1);
		}else if(itemName.CompareTo("Add DiamondGreen") == 0)
		{
			ExchangeAward.Instance.showAward((int)ExchangeAward.AwardType.GemstoneGreen,1);
		}else if(itemName.CompareTo("Add DiamondRed") == 0)
		{
			ExchangeAward.Instance.showAward((int)ExchangeAward.AwardType.GemstoneRed,1);
		}
	}
}
