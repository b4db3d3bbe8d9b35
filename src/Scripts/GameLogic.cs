/*
 * Central game-rule singleton. It maps award types to item categories and grants level-up, offline
 * and daily coin rewards. It keeps collection-item counts, collection star levels, and quest and
 * achievement progress in StaticData dictionaries, and stores them through SaveData or
 * GoogleAnalyticsV4 share values. The GetAll methods rebuild those dictionaries from saved data
 * and are expected to run before the Add, Sell, level-up and progress methods index into them. The
 * class also charges for multiplier modes, draws weighted random prizes, spawns effects, picks a
 * cross-promotion package name and sends the Android back key to the quit handler.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Holoville.HOTween;
using Holoville.HOTween.Core;

/// <summary>
/// Most state lives in the static StaticData, SettingsManager and CommonConfig tables. This object
/// itself holds only the multiplier mode, the pending download package name and a wait flag.
/// </summary>
public class GameLogic : MonoBehaviourSingleton<GameLogic>
{
	public bool debug = false;

	/// <summary>
	/// Active multiplier mode. It changes only through ChangeDouble, which charges magic coins for
	/// any mode other than Normal.
	/// </summary>
	private DoubleType mCurDoubleType = DoubleType.Normal;
	public DoubleType CurDoubleType
	{
		get { return mCurDoubleType; }
	}

	/// <summary>
	/// Package name kept for other code; this class only stores and returns it through the
	/// property.
	/// </summary>
	private string mWaitDownloadPackageName = string.Empty;
	public string WaitDownloadPackageName
	{
		get { return mWaitDownloadPackageName; }
		set { mWaitDownloadPackageName = value; }
	}

	/// <summary>
	/// Sorts award types into categories by explicit membership, and any type not listed yields
	/// None. GetItemImageNameByID relies on this grouping: MagicCoin15 falls under MagicCoin but
	/// has no image branch of its own there, so it gets the generic magic-coin image.
	/// </summary>
	public static ItemType GetItemType(ExchangeAward.AwardType type)
	{
		if(type == ExchangeAward.AwardType.Push ||
			type == ExchangeAward.AwardType.Wall ||
			type == ExchangeAward.AwardType.接收箱增宽 ||
			type == ExchangeAward.AwardType.Meteorite ||
			type == ExchangeAward.AwardType.Magnet ||
			type == ExchangeAward.AwardType.魔法紫水晶 ||
			type == ExchangeAward.AwardType.魔法红水晶 ||
			type == ExchangeAward.AwardType.魔法黄水晶 ||
			type == ExchangeAward.AwardType.Slot ||
			type == ExchangeAward.AwardType.Turntable ||
			type == ExchangeAward.AwardType.Box)
		{
			return ItemType.Tool;
		}
		else if(type == ExchangeAward.AwardType.Coin1 ||
			type == ExchangeAward.AwardType.Coin2 ||
			type == ExchangeAward.AwardType.Coin3 ||
			type == ExchangeAward.AwardType.Coin5 ||
			type == ExchangeAward.AwardType.Coin10)
		{
			return ItemType.Coin;
		}
		else if(type == ExchangeAward.AwardType.MagicCoin1 ||
			type == ExchangeAward.AwardType.MagicCoin2 ||
			type == ExchangeAward.AwardType.MagicCoin3 ||
			type == ExchangeAward.AwardType.MagicCoin5 ||
			type == ExchangeAward.AwardType.MagicCoin10 ||
			type == ExchangeAward.AwardType.MagicCoin15)
		{
			return ItemType.MagicCoin;
		}
		else if(type == ExchangeAward.AwardType.BigMac ||
			type == ExchangeAward.AwardType.Waffle ||
			type == ExchangeAward.AwardType.Sandwich ||
			type == ExchangeAward.AwardType.Doughnut ||
			type == ExchangeAward.AwardType.FiletOFish)
		{
			return ItemType.Props;
		}
		else
		{
			return ItemType.None;
		}
	}
	
	/// <summary>
	/// Shows the configured reward for the reached level through ExchangeAward. A level at or
	/// beyond the table's entry count, or missing from the table, falls back to a single Coin1. The
	/// count check assumes keys start at zero: with keys 1 to 10 (count 10), level 10 falls back
	/// even though key 10 exists.
	/// </summary>
	public void ThrowLevelUpReward(int level)
	{
		if(level < SettingsManager.LevelUpInfoDic.Count)
		{
			if(SettingsManager.LevelUpInfoDic.ContainsKey(level))
			{
				LevelUpInfo info = SettingsManager.LevelUpInfoDic[level];
				ExchangeAward.Instance.showAward((int)info.rewardType,info.rewardCount);
			}
			else
			{
				ExchangeAward.Instance.showAward((int)ExchangeAward.AwardType.Coin1,1);
				Debug.Log("Not find level");
			}
		}
		else
		{
			ExchangeAward.Instance.showAward((int)ExchangeAward.AwardType.Coin1,1);
			Debug.Log("Not find level");
		}
	}

	/// <summary>
	/// Stores local time as comma-separated year, month, day, hour, minute and second without zero
	/// padding. CheckOfflineReward splits and parses the fields back in this same order.
	/// </summary>
	public void SaveOnlineTime()
	{
		string lastTimeString = string.Empty;
		lastTimeString = DateTime.Now.Year + "," + DateTime.Now.Month + "," + DateTime.Now.Day + "," + DateTime.Now.Hour + "," + DateTime.Now.Minute + "," + DateTime.Now.Second;
		PlayerPrefs.SetString("LastPlayTime",lastTimeString);
	}
	
	/// <summary>
	/// Grants one coin per started OfflineRewardTime period since the last SaveOnlineTime. It tops
	/// the balance up to a cap of OfflineRewardCoinMax plus the OffLineMaxCoin collection level
	/// times OfflineCoinMax. Because of the early return and the clamp below, the amount added is
	/// never negative.
	/// </summary>
	public void CheckOfflineReward()
	{
		int currentCoin = PlayerPrefs.GetInt("currentTotalCoins");

		// Already at or above the cap, so there is nothing to add and the saved time is not even
		// read.
		if(currentCoin >= CommonConfig.OfflineRewardCoinMax + GetCollectionBuffResult(CollectionBuffType.OffLineMaxCoin) * CommonConfig.OfflineCoinMax)
		{
			return;
		}

		string lastTimeString = string.Empty;

		// With no saved time, as on a first run, no reward is given.
		if(PlayerPrefs.HasKey("LastPlayTime"))
		{
			lastTimeString = PlayerPrefs.GetString("LastPlayTime");
			if(string.IsNullOrEmpty(lastTimeString))
			{
				return;
			}

			string[] array = lastTimeString.Split(new char[]{','});

			// Parses the six fields written by SaveOnlineTime; a malformed or short string throws
			// here.
			DateTime lastDateTime = new DateTime(int.Parse(array[0]),int.Parse(array[1]),int.Parse(array[2]),int.Parse(array[3]),int.Parse(array[4]),int.Parse(array[5]));
			DateTime nowDateTime = DateTime.Now;

			TimeSpan timeSpan = nowDateTime - lastDateTime;

			int totalSeconds = (int)timeSpan.TotalSeconds;
			// The clock moved backwards, so the method returns rather than computing a negative
			// reward.
			if(totalSeconds < 0)
			{
				return;
			}

			// Ceiling division, so OfflineRewardTime must be positive. With OfflineRewardTime 60
			// and 130 seconds away: 130/60 = 2, and the remainder of 10 adds one more, giving 3
			// coins.
			int totalReward = (totalSeconds / CommonConfig.OfflineRewardTime);
			if(totalSeconds % CommonConfig.OfflineRewardTime > 0)
			{
				totalReward++;
			}

			int resultCoin = currentCoin + totalReward;
			int buffValue = GetCollectionBuffResult(CollectionBuffType.OffLineMaxCoin) * CommonConfig.OfflineCoinMax;

			// Clamp to the cap. With a cap of 100 and no buff, 95 coins plus 10 earned gives 105,
			// which is cut to 100, so only 5 are added.
			if(resultCoin >= (CommonConfig.OfflineRewardCoinMax + buffValue))
			{
				resultCoin = (CommonConfig.OfflineRewardCoinMax + buffValue);
			}

			// The first argument selects the coin kind, the same argument CostCoin fills from
			// CoinType. The difference is narrowed to short.
			CalculateTotalCoin.addMagicOrCoin(0,(short)(resultCoin - currentCoin));
		}
	}

	/// <summary>
	/// On the first call in a new day, tops coins up to 200. It then records today's year, month
	/// and day. A first-ever call only records the date, and a stored but empty value returns
	/// before anything is recorded.
	/// </summary>
	public void GetDailyBonus()
	{
		string lastLoginTimeString = string.Empty;

		if(PlayerPrefs.HasKey("LastLoginTime"))
		{
			lastLoginTimeString = PlayerPrefs.GetString("LastLoginTime");
			if(string.IsNullOrEmpty(lastLoginTimeString))
			{
				return;
			}
			
			string[] array = lastLoginTimeString.Split(new char[]{','});
			
			int lastLoginYear = int.Parse(array[0]);
			int lastLoginMonth = int.Parse(array[1]);
			int lastLoginDay = int.Parse(array[2]);

			// Compares field by field, not as one date. A larger year, month or day each counts as
			// a new day, so a later month with a smaller day still qualifies through the month
			// test.
			if(DateTime.Now.Year > lastLoginYear ||
				DateTime.Now.Month > lastLoginMonth ||
				DateTime.Now.Day > lastLoginDay)
			{
				int currentCoin = PlayerPrefs.GetInt("currentTotalCoins");
				// A top-up, not a fixed grant: with 150 coins, 50 are added; with 200 or more,
				// nothing is added.
				if(currentCoin < 200)
				{
					CalculateTotalCoin.addMagicOrCoin(0,(short)(200 - currentCoin));
				}
			}
		}
		
		lastLoginTimeString = DateTime.Now.Year + "," + DateTime.Now.Month + "," + DateTime.Now.Day ;
		PlayerPrefs.SetString("LastLoginTime",lastLoginTimeString);
	}

	/// <summary>
	/// Logs an analytics event when the coin count first reaches a new threshold index in
	/// CoinNumLevelList. The highest reported index is persisted, so each threshold is reported
	/// once, and dropping back below it reports nothing.
	/// </summary>
	public void SendCoinEvent(int coin)
	{
		if(!PlayerPrefs.HasKey("CurrentCoinLevel"))
		{
			// -1 means no threshold reached yet, the same value CheckCurrentNumLevel returns below
			// the first threshold.
			SaveData.Instance._saveData_one("CurrentCoinLevel",-1);
		}

		int curCoinLevel = SaveData.Instance.getData("CurrentCoinLevel");
		int corrCoinLevel = CheckCurrentNumLevel(coin);

		if(curCoinLevel < corrCoinLevel)
		{
			Debug.Log("Send Coin_" + CommonConfig.CoinNumLevelList[corrCoinLevel]);
			SaveData.Instance._saveData_one("CurrentCoinLevel",corrCoinLevel);	
			GoogleAnalyticsV4.instance.LogEvent ("Coin", "HaveCoin", "CoinNum" + CommonConfig.CoinNumLevelList[corrCoinLevel].ToString(), 0);
			Debug.Log("Save" + corrCoinLevel);
		}
	}

	/// <summary>
	/// Returns the index of the highest threshold in CoinNumLevelList that currentNum has reached,
	/// or -1 when it is below the first or the list is empty; the list is assumed ascending. With
	/// {100,500,1000}: 50 gives -1; 600 gives 1 (at i=2, 500 &lt;= 600 &lt; 1000); 1000 or more
	/// gives 2 through the last-element test.
	/// </summary>
	private int CheckCurrentNumLevel(int currentNum)
	{
		int result = -1;
		
		for(int i = 0 ; i < CommonConfig.CoinNumLevelList.Count ; i++)
		{
			if(currentNum < CommonConfig.CoinNumLevelList[0])
			{
				return result;
			}
			
			if(i != 0 && (currentNum >= CommonConfig.CoinNumLevelList[i - 1]) && (currentNum < CommonConfig.CoinNumLevelList[i]))
			{
				return (i - 1);
			}
			
			if(currentNum >= CommonConfig.CoinNumLevelList[CommonConfig.CoinNumLevelList.Count - 1])
			{
				return (CommonConfig.CoinNumLevelList.Count - 1);
			}
		}
		
		return result;
	}
	
	//------------------------收集品操作----------------------------
	
	public void AddCollectionItem(int itemID)
	{
		// Unknown IDs are ignored. A known ID is incremented, and then every collection count is
		// persisted, not just this one.
		if(StaticData.collectionItemCountDic.ContainsKey(itemID))
		{
			StaticData.collectionItemCountDic[itemID] ++;
			SaveAllCollectionItem();
		}
	}

	/// <summary>
	/// Removes one item, credits CollectionItemSellCoin straight to StaticData.currentTotalCoins
	/// rather than through CalculateTotalCoin, refreshes both UIs and saves all counts. The count
	/// is decremented with no lower bound, so callers are expected to sell only owned items.
	/// </summary>
	public void SellCollectionItem(int itemID)
	{
		if(StaticData.collectionItemCountDic.ContainsKey(itemID))
		{
			StaticData.collectionItemCountDic[itemID]--;
			Canvas_Collection.Instance.RefreshAllItem();
			StaticData.currentTotalCoins += CommonConfig.CollectionItemSellCoin;
			Canvas_GameUI.Instance.showCoinNumber(StaticData.currentTotalCoins);
			SaveAllCollectionItem();
		}
	}
	
	public void GetAllCollectionItem()
	{
		// Rebuilds the counts from scratch, one entry per configured item, each read from SaveData
		// under the item ID string. Null config entries are skipped, and an itemID repeated across
		// entries makes Add throw.
		StaticData.collectionItemCountDic = new Dictionary<int, int>();
		
		foreach(KeyValuePair<int,CollectionItemInfo> kvp in SettingsManager.CollectionItemInfoDic )
		{
			if(kvp.Value != null)
			{
				StaticData.collectionItemCountDic.Add(kvp.Value.itemID,SaveData.Instance.getData(kvp.Value.itemID.ToString()));
			}
		}
	}


	//--------------------Quest--------------
	public void AddQuestItem(int itemID)
	{
		// Only objectives of the current quest exist in this dictionary (see GetAllQuestItem), so
		// other items are ignored. Either way, the finished-quest marker is refreshed.
		if(StaticData.questItemCountDic.ContainsKey(itemID))
		{
			StaticData.questItemCountDic[itemID] ++;
			SaveAllQuestItem();
		}

		FinishQuestTips( GetQuestRateofProgress() );
	}

	//---------------------------Achievement-------------------
	public void AddAchievementItem(int itemID)
	{
		// Counts an item only if it is the one tracked by the current type-1 achievement; the save
		// then pushes the count to share storage.
		if(StaticData.achievementItemCountDic.ContainsKey(itemID))
		{
			StaticData.achievementItemCountDic[itemID] ++;
			SaveAllAchievementItem();
		}
	}

	/// <summary>
	/// Overload for type-2 achievements, which count occurrences rather than a specific item.
	/// </summary>
	public void AddAchievementItem()
	{
		StaticData.achievementRecordNum++;
		SaveAllAchievementItem();
	}

	/// <summary>
	/// Persists each quest objective count under its item ID string, the same keys GetAllQuestItem
	/// reads.
	/// </summary>
	public void SaveAllQuestItem()
	{
		foreach(KeyValuePair<int,int> kvp in StaticData.questItemCountDic)
		{
			SaveData.Instance._saveData_one(kvp.Key.ToString(),kvp.Value);
		}
	}

	public void SaveAllAchievementItem()
	{
		// Achievement progress goes to GoogleAnalyticsV4 share values keyed by the achievement's
		// keyName, not to SaveData. Type 1 writes the item count, and GetAllAchievementItem leaves
		// at most one entry in that dictionary. Type 2 writes the record number, and other types
		// write nothing.
		if(SettingsManager.AchievementInfoDic.ContainsKey(StaticData.achievementId))
		{
			AchievementInfo info = SettingsManager.AchievementInfoDic[StaticData.achievementId];
			if(info.achievementType == 1)
			{
				foreach(KeyValuePair<int,int> kvp in StaticData.achievementItemCountDic)
				{
					GoogleAnalyticsV4.instance.SetShareValue(info.keyName,kvp.Value);
				}
			}
			else if(info.achievementType == 2)
			{
				GoogleAnalyticsV4.instance.SetShareValue(info.keyName,StaticData.achievementRecordNum);
			}
		}
	}

	public void GetQuestId()
	{
		// A saved 0 is treated as absent, so StaticData.questId keeps its current value.
		// GetAchievementId below follows the same rule.
		if(SaveData.Instance.getData("questId") != 0)
		{
			StaticData.questId = SaveData.Instance.getData("questId");
		}
	}
	
	public void GetAchievementId()
	{
		if(SaveData.Instance.getData("achievementId") != 0)
		{
			StaticData.achievementId = SaveData.Instance.getData("achievementId");
		}
	}

	/// <summary>
	/// True only when every objective count reaches the objectiveNumber at the same index. It
	/// returns false at the first shortfall, for an unknown quest ID, or for a quest with no
	/// objectives. Every objective must already be in questItemCountDic. Example: objectives {A,B}
	/// needing {3,2} with counts {3,1}: A passes, B fails, so the result is false.
	/// </summary>
	public bool GetQuestRateofProgress()
	{
		bool result = false;
		
		if(SettingsManager.QuestInfoDic.ContainsKey(StaticData.questId))
		{
			for(int i = 0;i < SettingsManager.QuestInfoDic[StaticData.questId].questObjective.Count;i++)
			{
				int finishAmount = SettingsManager.QuestInfoDic[StaticData.questId].objectiveNumber[i];
				int itemID = SettingsManager.QuestInfoDic[StaticData.questId].questObjective[i];
				int currentAmount = StaticData.questItemCountDic[itemID];

				result = (currentAmount >= finishAmount);
				if(result == false )
				{
					return result;
				}
			}
		}
		
		return result;
	}

	/// <summary>
	/// For type 1, parses achievementObjective as an item ID and compares its count with
	/// objectiveNumber. For type 2, compares the record number with achievementUesCount, which
	/// GetAllAchievementItem loads from objectiveNumber. Unknown IDs and other types give false.
	/// </summary>
	public bool GetAchievementRateofProgress()
	{
		bool result = false;
		if(SettingsManager.AchievementInfoDic.ContainsKey(StaticData.achievementId))
		{
			AchievementInfo info = SettingsManager.AchievementInfoDic[StaticData.achievementId];		
			if(info.achievementType == 1)
			{
				int finishAmount = info.objectiveNumber;
				int itemID = int.Parse(info.achievementObjective);
				int currentAmount = StaticData.achievementItemCountDic[itemID];	
				
				result = (currentAmount >= finishAmount);
				if(result == false )
				{
					return result;
				}
			}
			else if(info.achievementType == 2)
			{
				return StaticData.achievementRecordNum >= StaticData.achievementUesCount;
			}
		}
		
		return result;
	}

	public void NewQuestTips(bool isOpen)
	{
		// The marker is toggled only when the UI reference is assigned, using Unity's object truth
		// test. FinishQuestTips below works the same way.
		if(Canvas_GameUI.Instance.newQuest)
		{
			Canvas_GameUI.Instance.newQuest.SetActive(isOpen);
		}
	}

	public void FinishQuestTips(bool isOpen)
	{
		if(Canvas_GameUI.Instance.finishQuest)
		{
			Canvas_GameUI.Instance.finishQuest.SetActive(isOpen);
		}
	}

	public void GetAllQuestItem()
	{
		// Clears all counts first, so only the current quest's objectives are tracked. An unknown
		// quest leaves the dictionary empty, and a repeated objective ID makes Add throw.
		StaticData.questItemCountDic = new Dictionary<int, int>();
		if(SettingsManager.QuestInfoDic.ContainsKey(StaticData.questId))
		{
			foreach(int value in SettingsManager.QuestInfoDic[StaticData.questId].questObjective)
			{
				StaticData.questItemCountDic.Add(value,SaveData.Instance.getData(value.ToString()));
			}			
		}
	}

	public void GetAllAchievementItem()
	{
		// Loads progress back from share values for whatever StaticData.achievementId holds, so
		// GetAchievementId should run first to pick the saved ID. Type 1 stores a single entry
		// keyed by the parsed objective item. Type 2 fills the target and the record number.
		StaticData.achievementItemCountDic = new Dictionary<int, int>();
		if(SettingsManager.AchievementInfoDic.ContainsKey(StaticData.achievementId))
		{

			AchievementInfo info = SettingsManager.AchievementInfoDic[StaticData.achievementId];
			if(info.achievementType == 1)
			{				
				 StaticData.achievementItemCountDic.Add(int.Parse(info.achievementObjective),GoogleAnalyticsV4.instance.GetShareValue(info.keyName));
			}
			else if(info.achievementType == 2)
			{
				StaticData.achievementUesCount = info.objectiveNumber;
				StaticData.achievementRecordNum = GoogleAnalyticsV4.instance.GetShareValue(info.keyName);
			}
		}
	}
	
	public void SaveAllCollectionItem()
	{
		// Writes every collection count under its item ID string and logs each pair.
		foreach(KeyValuePair<int,int> kvp in StaticData.collectionItemCountDic )
		{
			Debug.Log(kvp.Key + "_" + kvp.Value);
			SaveData.Instance._saveData_one(kvp.Key.ToString(),kvp.Value);
		}
	}

	//------------------------收集品等级操作----------------------------
	
	public void CollectionLevelUpDebug(int collectionID)
	{
		// Raises a star level by one without spending any items, and stops at the configured
		// starLevel maximum.
		if(StaticData.collectionLevelDic.ContainsKey(collectionID))
		{
			if(StaticData.collectionLevelDic[collectionID] >= SettingsManager.CollectionInfoDic[collectionID].starLevel)
			{
				return;
			}
			StaticData.collectionLevelDic[collectionID] ++;
			Canvas_Collection.Instance.RefreshAllItem();

			SaveAllCollectionLevel();
		}
	}

	/// <summary>
	/// Read-only twin of the test in CollectionLevelUp. It is true when the collection is below its
	/// maximum star level and every required item count meets the need for the current level. The
	/// collection must already be in collectionLevelDic, which GetAllCollectionLevel fills.
	/// </summary>
	public bool CheckCollectionLevelUp(int collectionID)
	{
		int count = 0;
		if(SettingsManager.CollectionInfoDic.ContainsKey(collectionID))
		{
			if(StaticData.collectionLevelDic[collectionID] >= SettingsManager.CollectionInfoDic[collectionID].starLevel)
			{
				return false;
			}

			CollectionInfo levelUpInfo = SettingsManager.CollectionInfoDic[collectionID];
			for(int i = 0 ; i < levelUpInfo.collectionItemIDList.Count ; i++)
			{
				int needCount = GetLevelUpNeedCollectionItemCountByID(
							collectionID,
							levelUpInfo.collectionItemIDList[i],
							StaticData.collectionLevelDic[collectionID]);

				if(GetCollectionItemCountByID(levelUpInfo.collectionItemIDList[i]) >= needCount)
				{
					count ++;
				}
			}

			// A collection with an empty item list counts as ready, because 0 equals 0.
			if(count == levelUpInfo.collectionItemIDList.Count)
			{
				return true;
			}
		}


		return false;
	}

	//升级
	public bool CollectionLevelUp(int collectionID)
	{
		int count = 0;

		if(SettingsManager.CollectionInfoDic.ContainsKey(collectionID))
		{
			if(StaticData.collectionLevelDic[collectionID] >= SettingsManager.CollectionInfoDic[collectionID].starLevel)
			{
				return false;
			}

			CollectionInfo levelUpInfo = SettingsManager.CollectionInfoDic[collectionID];

			for(int i = 0 ; i < levelUpInfo.collectionItemIDList.Count ; i++)
			{
				int needCount = GetLevelUpNeedCollectionItemCountByID(
								collectionID,
								levelUpInfo.collectionItemIDList[i],
							    StaticData.collectionLevelDic[collectionID]);

				if(GetCollectionItemCountByID(levelUpInfo.collectionItemIDList[i]) >= needCount)
				{
					count ++;
				}
			}

			if(count == levelUpInfo.collectionItemIDList.Count)
			{
			
				// Needs are recomputed before the level is incremented, so the cost charged is
				// that of the current level.
				for(int i = 0 ; i < levelUpInfo.collectionItemIDList.Count ; i++)
				{
					int needCount = GetLevelUpNeedCollectionItemCountByID(
						collectionID,
						levelUpInfo.collectionItemIDList[i],
						StaticData.collectionLevelDic[collectionID]);

					StaticData.collectionItemCountDic[levelUpInfo.collectionItemIDList[i]] -= needCount;
				}

				StaticData.collectionLevelDic[collectionID] ++;
				Canvas_Collection.Instance.RefreshAllItem();
				SaveAllCollectionLevel();
				SaveAllCollectionItem();
				return true;
			}
		}

		return false;
	}
	
	public void GetAllCollectionLevel()
	{
		// One entry per configured collection, with its level read from SaveData under the
		// collection ID string.
		StaticData.collectionLevelDic = new Dictionary<int, int>();
		
		foreach(KeyValuePair<int,CollectionInfo> kvp in SettingsManager.CollectionInfoDic )
		{
			StaticData.collectionLevelDic.Add(kvp.Value.collectionID,SaveData.Instance.getData(kvp.Value.collectionID.ToString()));
		}
		
	}
	
	public void SaveAllCollectionLevel()
	{
		foreach(KeyValuePair<int,int> kvp in StaticData.collectionLevelDic )
		{
			Debug.Log(kvp.Key + "_" + kvp.Value);
			SaveData.Instance._saveData_one(kvp.Key.ToString(),kvp.Value);
		}
	}
	
	public CollectionInfo GetCollectionInfoByID(int collectionID)
	{
		// Returns null for unknown IDs; GetItemImageNameByID checks for null when it uses the item
		// lookup below.
		if(SettingsManager.CollectionInfoDic.ContainsKey(collectionID))
		{
			return SettingsManager.CollectionInfoDic[collectionID];
		}
		
		return null;
	}
	
	public CollectionItemInfo GetCollectionItemInfoByID(int collectionItemID)
	{
		if(SettingsManager.CollectionItemInfoDic.ContainsKey(collectionItemID))
		{
			return SettingsManager.CollectionItemInfoDic[collectionItemID];
		}
		
		return null;
	}
	
	public int GetCollectionLevelByID(int collectionID)
	{
		// Collections that are not loaded report level 0, the same as an unleveled collection.
		if(StaticData.collectionLevelDic.ContainsKey(collectionID))
		{
			return StaticData.collectionLevelDic[collectionID];
		}		
		return 0;
	}
	
	/// <summary>
	/// Finds the item's position in collectionItemIDList and reads the parallel itemCountList for
	/// that position. Star levels 0 to 4 use itemCountList1 to itemCountList5; any other level,
	/// including negative ones, uses itemCountList6. Example: an item at index 2 with starLevel 1
	/// returns itemCountList2[2]. An unknown collection or item yields 99.
	/// </summary>
	public int GetLevelUpNeedCollectionItemCountByID(int collectionID,int collectionItemID,int starLevel)
	{
		if(SettingsManager.CollectionInfoDic.ContainsKey(collectionID))
		{
			CollectionInfo info = SettingsManager.CollectionInfoDic[collectionID];
			for(int i = 0 ; i < info.collectionItemIDList.Count ; i++)
			{
				if(info.collectionItemIDList[i] == collectionItemID)
				{
					
					int needCount = 99;
					if(starLevel == 0)
					{
						needCount = info.itemCountList1[i];
					}
					else if(starLevel == 1)
					{
						needCount = info.itemCountList2[i];
					}
					else if(starLevel == 2)
					{
						needCount = info.itemCountList3[i];
					}
					else if(starLevel == 3)
					{
						needCount = info.itemCountList4[i];
					}
					else if(starLevel == 4)
					{
						needCount = info.itemCountList5[i];
					}
					else
					{
						needCount = info.itemCountList6[i];
					}
					
					
					return needCount;
				}
			}
		}
		
		return 99;
	}
	
	public int GetCollectionItemCountByID(int collectionItemID)
	{
		
		// Unknown or unloaded items count as 0, so they never meet a positive requirement.
		if(StaticData.collectionItemCountDic.ContainsKey(collectionItemID))
		{
			return StaticData.collectionItemCountDic[collectionItemID];
		}
		
		return 0;
	}
	
	public void ThrowCollectionItem(int itemID)
	{
		// Spawns pooled objects whose pool name is the item ID string.
		StartCoroutine(CreateCollection(itemID.ToString(),1));
	}

	public void ThrowCollectionItem(int itemID,int count)
	{
		StartCoroutine(CreateCollection(itemID.ToString(),count));
	}
	
	/// <summary>
	/// Spawns one object every 0.05 seconds. Each gets a random x between -1.5 and 1.5 and y
	/// between 4 and 6; Random.Range(6,6) on integers returns 6, so z is always 6.
	/// </summary>
	IEnumerator CreateCollection(string name,int count)
	{		
		for(int i = 0 ; i < count ;i++)
		{
			MyPool.GetObject(name,new LoadCallback(new Vector3(UnityEngine.Random.Range(-1.5f,1.5f),UnityEngine.Random.Range(4f,6f),UnityEngine.Random.Range(6,6))),0);
			yield return new WaitForSeconds(0.05f);	
		}
	}
	
	

	//------------------Game---------------

	//减去
	public void CostCoin(CoinType type,int count)
	{		
		// Negates the count and narrows both the coin kind and the amount to short for
		// addMagicOrCoin.
		CalculateTotalCoin.addMagicOrCoin((short)type,(short)(-count));
	}
	
	/// <summary>
	/// Switching to Normal is free and always succeeds. Each paid mode n (0, 1, 2 for Double_1 to
	/// Double_3) needs player level of at least DoubleNeedCoinList[n] and magic coins of at least
	/// DoubleCostMagicCoinList[n]. It then charges that cost and sets the mode. If either check
	/// fails it returns false with no change. Reselecting the current paid mode charges again;
	/// CheckChangeDouble reports that case as IsSame.
	/// </summary>
	public bool ChangeDouble(DoubleType state)
	{
		if(state == DoubleType.Normal)
		{
			mCurDoubleType = DoubleType.Normal;
			return true;
		}
		else if(state == DoubleType.Double_1)
		{
			if(StaticData.myPlayer.level >= CommonConfig.DoubleNeedCoinList[0])
			{
				if(StaticData.currentTotalMagicCoin >= CommonConfig.DoubleCostMagicCoinList[0])
				{	
					CostCoin(CoinType.MagicCoin,CommonConfig.DoubleCostMagicCoinList[0]);
					mCurDoubleType = DoubleType.Double_1;
					return true;					
				}
			}
		}
		else if(state == DoubleType.Double_2)
		{
			if(StaticData.myPlayer.level >= CommonConfig.DoubleNeedCoinList[1])
			{
				if(StaticData.currentTotalMagicCoin >= CommonConfig.DoubleCostMagicCoinList[1])
				{
					CostCoin(CoinType.MagicCoin,CommonConfig.DoubleCostMagicCoinList[1]);
					mCurDoubleType = DoubleType.Double_2;
					return true;			
				}
			}
		}
		else if(state == DoubleType.Double_3)
		{
			if(StaticData.myPlayer.level >= CommonConfig.DoubleNeedCoinList[2])
			{
				if(StaticData.currentTotalMagicCoin >= CommonConfig.DoubleCostMagicCoinList[2])
				{
					CostCoin(CoinType.MagicCoin,CommonConfig.DoubleCostMagicCoinList[2]);
					mCurDoubleType = DoubleType.Double_3;
					return true;			
				}
			}
		}

		return false;
	}
	
	/// <summary>
	/// Predicts ChangeDouble's outcome as a reason code. IsSame means the current mode, Back means
	/// a return to Normal, and None means affordable. MagicNotEnough means the level suffices but
	/// magic coins do not; CoinNotEnough means only the level falls short; CoinMagicNotEnough means
	/// both do. Example: Double_2 with level below DoubleNeedCoinList[1] and too few magic coins
	/// gives CoinMagicNotEnough.
	/// </summary>
	public ChangeDoubleError CheckChangeDouble(DoubleType state)
	{
		if(mCurDoubleType == state)
		{
			return ChangeDoubleError.IsSame;
		}
		
		if(state == DoubleType.Normal)
		{
			return ChangeDoubleError.Back;
		}

		if(state == DoubleType.Normal)
		{
			return ChangeDoubleError.None;
		}
		else if(state == DoubleType.Double_1)
		{
			if(StaticData.myPlayer.level >= CommonConfig.DoubleNeedCoinList[0])
			{
				if(StaticData.currentTotalMagicCoin >= CommonConfig.DoubleCostMagicCoinList[0])
				{					
					return ChangeDoubleError.None;					
				}
				else
				{
					return ChangeDoubleError.MagicNotEnough;	
				}
			}
			else
			{
				if(StaticData.currentTotalMagicCoin < CommonConfig.DoubleCostMagicCoinList[0])
				{
					return ChangeDoubleError.CoinMagicNotEnough;
				}
				else
				{
					return ChangeDoubleError.CoinNotEnough;
				}
			}
		}
		else if(state == DoubleType.Double_2)
		{
			if(StaticData.myPlayer.level >= CommonConfig.DoubleNeedCoinList[1])
			{
				if(StaticData.currentTotalMagicCoin >= CommonConfig.DoubleCostMagicCoinList[1])
				{					
					return ChangeDoubleError.None;
				}
				else
				{
					return ChangeDoubleError.MagicNotEnough;	
				}
			}
			else
			{
				if(StaticData.currentTotalMagicCoin < CommonConfig.DoubleCostMagicCoinList[1])
				{
					return ChangeDoubleError.CoinMagicNotEnough;
				}
				else
				{
					return ChangeDoubleError.CoinNotEnough;
				}
			}
		}
		else if(state == DoubleType.Double_3)
		{
			if(StaticData.myPlayer.level >= CommonConfig.DoubleNeedCoinList[2])
			{
				if(StaticData.currentTotalMagicCoin >= CommonConfig.DoubleCostMagicCoinList[2])
				{
					return ChangeDoubleError.None;
				}
				else
				{
					return ChangeDoubleError.MagicNotEnough;	
				}
			}
			else
			{
				if(StaticData.currentTotalMagicCoin < CommonConfig.DoubleCostMagicCoinList[2])
				{
					return ChangeDoubleError.CoinMagicNotEnough;
				}
				else
				{
					return ChangeDoubleError.CoinNotEnough;
				}
			}
		}
		
		// Reached only for a mode other than Normal and the three paid ones.
		return ChangeDoubleError.CoinNotEnough;
	}
	
	
	//道具
	public void ThrowItem(ExchangeAward.AwardType type)
	{		
		// Only Slot and Box produce an award here; other types do nothing.
		switch(type)
		{
			case ExchangeAward.AwardType.Slot:
				ExchangeAward.Instance.showAward((int)ExchangeAward.AwardType.Slot,1);
				break;
			case ExchangeAward.AwardType.Box:
				ExchangeAward.Instance.showAward((int)ExchangeAward.AwardType.Box,1);
				break;
		}
	}
	
	/// <summary>
	/// Weighted draw over all collection items: sum the rates, pick a number in [0,total), then
	/// walk the list subtracting rates until the number falls inside one. With rates {5,3,2}, total
	/// 10 and random 7, the first is skipped (7-5=2) and the second is chosen (2&lt;3). With all
	/// rates zero, Range(0,0) returns 0, nothing matches and nothing is thrown.
	/// </summary>
	public void RandomBoxReward()
	{
		int result = 0;
		
		int totalValue = 0;
		
		List<CollectionItemInfo> tempList = new List<CollectionItemInfo>();
		
		foreach(KeyValuePair<int,CollectionItemInfo> kvp in SettingsManager.CollectionItemInfoDic )
		{
			totalValue += kvp.Value.rate;
			tempList.Add(kvp.Value);
		}
		
		int random = UnityEngine.Random.Range(0,totalValue);
		
		for (int i = 0; i < tempList.Count; i++)
		{
			if(random < tempList[i].rate)
			{
				result = tempList[i].itemID;
				break;
			}
			else
			{
				random -= tempList[i].rate;
			}
		}
		
		if(result > 0)
		{
			ThrowCollectionItem(result);
		}
		
		return;
	}
	
	/// <summary>
	/// Returns the star level of the first configured collection whose buffType matches, or 0 if
	/// none matches. CheckOfflineReward multiplies this value by OfflineCoinMax.
	/// </summary>
	public int GetCollectionBuffResult(CollectionBuffType type)
	{
		int value = 0;
		foreach(KeyValuePair<int,CollectionInfo> kvp in SettingsManager.CollectionInfoDic )
		{		
			if(kvp.Value.buffType == type)
			{
				value = GetCollectionLevelByID(kvp.Value.collectionID);
				break;
			}
		}
		
		return value;
	}
	
	public void ThrowSpecialItem()
	{
		//添加得到特殊东西的特效
		GameObject temp = ResourceManager.Load<GameObject>(ResourceType.Special,"Special_Storm");
		
		if(temp != null)
		{
			GameObject clone = GameObject.Instantiate(temp) as GameObject;		
			clone.transform.position = new Vector3(0,-1,1);
		}
	}
	
	/// <summary>
	/// Places the effect on the right or left according to the sign of the coin's local x; exactly
	/// 0 goes left. It then tweens the effect over 3 seconds to a fixed point with ease-in-out
	/// quint. The clone is passed as the OnComplete parameter so DelBackCoinEffect can destroy it
	/// when the tween ends.
	/// </summary>
	public void ShowBackCoinEffect(GameObject coin)
	{
		GameObject effect = ResourceManager.Load<GameObject>(ResourceType.Effect,"Effect_BackCoin");
		
		if(effect != null)
		{
			GameObject clone = GameObject.Instantiate(effect) as GameObject;		
			clone.transform.position = (coin.transform.localPosition.x > 0 ? new Vector3(3.72f,-1.46f,0.63f) : new Vector3(-3.72f,-1.46f,0.63f));


			TweenParms tp = new TweenParms();	
			tp.Prop("position",new Vector3(-2.56f,6.85f,0f));
			tp.Ease(EaseType.EaseInOutQuint);

			tp.OnComplete(DelBackCoinEffect,clone);					

			
			//播放轨迹
			HOTween.To (clone.transform, 3f, tp);
		}
	}
		
	/// <summary>
	/// Destroys the clone that ShowBackCoinEffect handed to OnComplete as parms[0].
	/// </summary>
	private void DelBackCoinEffect( TweenEvent tweenEvent)
	{
		if(tweenEvent.parms[0] != null)
		{
			GameObject.Destroy(((GameObject)tweenEvent.parms[0]));
		}
	}

	// 打开按钮
	public void CheckOpenFunction(int level)
	{
		// Acts only on exactly the configured level, so any level past it does nothing. If both
		// levels are equal, only the wall button changes.
		if(level == CommonConfig.OpenWallLevel)
		{
			Canvas_GameUI.Instance.ChangeFunctionButtonState(ExchangeType.Wall);
		}
		else if(level == CommonConfig.OpenPushLevel)
		{
			Canvas_GameUI.Instance.ChangeFunctionButtonState(ExchangeType.Push);
		}
	}

	public void CreateManyCoin( ExchangeAward.AwardType type , int count)
	{
		// Passes straight through to CreateGold.
		CreateGold.Instance.CreateManyCoin(type,count);
	}
	
	/// <summary>
	/// Same weighted walk as RandomBoxReward, over the turntable entries. It returns null when the
	/// table is empty or all rates are zero.
	/// </summary>
	public TurntableInfo RandomTurntable()
	{
		TurntableInfo result = null;
		
		int totalValue = 0;
		
		List<TurntableInfo> tempList = new List<TurntableInfo>();
		
		foreach(KeyValuePair<int,TurntableInfo> kvp in SettingsManager.TurntableInfoDic )
		{
			totalValue += kvp.Value.rate;
			tempList.Add(kvp.Value);
		}
		
		int random = UnityEngine.Random.Range(0,totalValue);
		
		for (int i = 0; i < tempList.Count; i++)
		{
			if(random < tempList[i].rate)
			{
				result = tempList[i];
				break;
			}
			else
			{
				random -= tempList[i].rate;
			}
		}
		
		return result;
	}
	
	/// <summary>
	/// IDs below 1000 are cast to award types and mapped to images by category. IDs above 1000 are
	/// collection items and use their configured imageName. Exactly 1000, unknown IDs and award
	/// types without a branch give an empty string. Unlisted coin amounts fall back to generic
	/// names, for example MagicCoin15 gives Item_MagicCoin.
	/// </summary>
	public string GetItemImageNameByID(int itemID)
	{
		if(itemID < 1000)
		{
			ExchangeAward.AwardType awardType = (ExchangeAward.AwardType)itemID;
			if(GetItemType(awardType) == ItemType.Props)
			{
				if(awardType == ExchangeAward.AwardType.BigMac)
				{
					return "Item_BigMac";
				}
				else if(awardType == ExchangeAward.AwardType.Doughnut)
				{
					return "Item_Doughnut";
				}
				else if(awardType == ExchangeAward.AwardType.Waffle)
				{
					return "Item_Waffle";
				}
				else if(awardType == ExchangeAward.AwardType.FiletOFish)
				{
					return "Item_Filet-O-Fish";
				}
				else if(awardType == ExchangeAward.AwardType.Sandwich)
				{
					return "Item_Sandwich";
				}
			}
			else if(GetItemType(awardType) == ItemType.Coin)
			{
				if(awardType == ExchangeAward.AwardType.Coin1)
				{
					return "Item_Coin_1";
				}
				else  if(awardType == ExchangeAward.AwardType.Coin2)
				{
					return "Item_Coin_2";
				}
				else  if(awardType == ExchangeAward.AwardType.Coin3)
				{
					return "Item_Coin_3";
				}
				else  if(awardType == ExchangeAward.AwardType.Coin5)
				{
					return "Item_Coin_5";
				}
				else  if(awardType == ExchangeAward.AwardType.Coin10)
				{
					return "Item_Coin_10";
				}
				else
				{
					return "Item_Coin";
				}
			}
			else if(GetItemType(awardType) == ItemType.MagicCoin)
			{
				if(awardType == ExchangeAward.AwardType.MagicCoin1)
				{
					return "Item_MagicCoin_1";
				}
				else if(awardType == ExchangeAward.AwardType.MagicCoin2)
				{
					return "Item_MagicCoin_2";
				}
				else if(awardType == ExchangeAward.AwardType.MagicCoin3)
				{
					return "Item_MagicCoin_3";
				}
				else if(awardType == ExchangeAward.AwardType.MagicCoin5)
				{
					return "Item_MagicCoin_5";
				}
				else if(awardType == ExchangeAward.AwardType.MagicCoin10)
				{
					return "Item_MagicCoin_10";
				}
				else
				{
					return "Item_MagicCoin";
				}
			}
			else if(GetItemType(awardType) == ItemType.Tool)
			{
				if(awardType == ExchangeAward.AwardType.Turntable)
				{
					return "Item_Turntable";
				}
				else if(awardType == ExchangeAward.AwardType.Push)
				{
					return "Item_Push";
				}
				else if(awardType == ExchangeAward.AwardType.Wall)
				{
					return "Item_Wall";
				}
				else if(awardType == ExchangeAward.AwardType.Magnet)
				{
					return "Item_Magnet";
				}
				else if(awardType == ExchangeAward.AwardType.Meteorite)
				{
					return "Item_Meteorite";
				}
				else if(awardType == ExchangeAward.AwardType.Slot)
				{
					return "Item_Slot";
				}
				else if(awardType == ExchangeAward.AwardType.Box)
				{
					return "Item_PrizeBox";
				}
			}
		}
		else if(itemID > 1000)
		{
			CollectionItemInfo info = GetCollectionItemInfoByID(itemID);
			
			if(info != null)
			{
				return info.imageName;
			}
		}


		return string.Empty;
	}

	//通过两个含逗号分割的string，筛选出来最靠前的一个
	public string GetMoreGamePackageName()
	{
		// Returns the first name in CommonConfig.PackageNameList that is neither in the saved
		// comma-separated HaveMoreGame value nor reported by AdManager.CheckPackage, after this
		// app's own package is removed. Rejected names are removed from the shared list itself, so
		// later calls see the shortened list.
		if(PlayerPrefs.HasKey("HaveMoreGame"))
		{
			string haveMoreGame = PlayerPrefs.GetString("HaveMoreGame");
			string[] array = haveMoreGame.Split(new char[]{','});
			List<string> saveList = array.ToList<string>();

			for(int i = 0; i < CommonConfig.PackageNameList.Count; ++i)
			{
				if(saveList.Contains(CommonConfig.PackageNameList[i]))
				{
					CommonConfig.PackageNameList.Remove(CommonConfig.PackageNameList[i]);
					// Removal shifts the next element into index i, so i-- makes the loop
					// re-examine that index.
					i--;
				}
				else if(AdManager.Instance.CheckPackage(CommonConfig.PackageNameList[i]))
				{
					CommonConfig.PackageNameList.Remove(CommonConfig.PackageNameList[i]);
					i--;
				}
			}

			if(CommonConfig.PackageNameList.Contains(CommonConfig.MyPackageName))
			{
				CommonConfig.PackageNameList.Remove(CommonConfig.MyPackageName);
			}

			// Otherwise falls through to an empty string when every candidate was filtered out.
			if(CommonConfig.PackageNameList.Count > 0)
			{
				return CommonConfig.PackageNameList[0];
			}
		}
		else
		{			
			// With nothing saved, only this app's own package is filtered out. The list must still
			// hold a name, because index 0 is read without a count check.
			if(CommonConfig.PackageNameList.Contains(CommonConfig.MyPackageName))
			{
				CommonConfig.PackageNameList.Remove(CommonConfig.MyPackageName);
			}
			return CommonConfig.PackageNameList[0];
		}

		return string.Empty;
	}

	public void BeginWaitShowGetMoreGame()
	{
		mWaitShowMoreGame = true;
	}


	//------Update---------

	private bool mWaitShowMoreGame = false;
	private float mTime = 0;
	/// <summary>
	/// Each frame on Android, Escape (the back button) calls the game UI's quit handler if that UI
	/// instance exists.
	/// </summary>
	void Update()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				if(Canvas_GameUI.Instance)
				{
					Canvas_GameUI.Instance.OnClickQuit();
				}
			}
		}
	}

}
