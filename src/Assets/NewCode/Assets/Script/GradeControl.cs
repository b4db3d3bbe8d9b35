/*
 * Tracks the player's level and experience. Start loads them from SaveData into
 * StaticData.myPlayer and asks GameLogic to load collection, quest and achievement data. It then
 * polls every half second until login is allowed and runs AddLevel(0) once, which settles any
 * experience that was already over the threshold. AddLevel adds experience and saves it. When the
 * total reaches the threshold from NewGetMaxExperience, it subtracts that threshold, grants the
 * level reward, raises the level and saves the new level. Thresholds are read from
 * SettingsManager.LevelUpInfoDic, and getMaxExperience holds a formula-based alternative.
 */
using UnityEngine;

public class GradeControl : MonoBehaviour
{

		/// <summary>
		/// Assigned in Start, so it stays null until this component has started.
		/// </summary>
		public static GradeControl instance;
		/// <summary>
		/// Scratch values that getMaxExperience and NewGetMaxExperience overwrite on every call.
		/// </summary>
		private int currentLevel, maxExperience;
		private AwardPack ap;

		private int coinCountOffset = 20;
		private int magicCoinCountOffset = 30;
		private int coinCount_start = 10;
		private int magicCoinCount_start = 15;
		private int coinExperience = 2;
		private int magicCoinExperience = 3;

		void Start ()
		{
				instance = this;

				StaticData.myPlayer.coins = StaticData.currentTotalCoins;
				StaticData.myPlayer.level = (short)SaveData.Instance.getData ("level");
				// A saved level of 0 is treated as level 1.
				if (StaticData.myPlayer.level == 0)
						StaticData.myPlayer.level = 1;
				StaticData.myLevel = StaticData.myPlayer.level;
				StaticData.myPlayer.currentExperience = SaveData.Instance.getData ("currentExperience");
				StaticData.myPlayer.previousExperience = SaveData.Instance.getData ("previousExperience");

				//Get Collection Item
				GameLogic.Instance.GetAllCollectionItem ();
				GameLogic.Instance.GetAllCollectionLevel ();

				//Get QuestId
				GameLogic.Instance.GetQuestId ();
				GameLogic.Instance.GetAllQuestItem ();

				//Get AchievementId
				GameLogic.Instance.GetAchievementId ();
				GameLogic.Instance.GetAllAchievementItem ();

				StaticData.myPlayer.maxExperience = NewGetMaxExperience(StaticData.myPlayer.level);
				if (StaticData.myPlayer.previousExperience == 0)
						StaticData.myPlayer.previousExperience = 20;

				// Defers the first AddLevel so that _addLevel can wait for StaticData.isCanLogin.
				Invoke ("_addLevel", 0.5f);
		}

		void _addLevel ()
		{
				if (StaticData.isCanLogin) {
						// Cancels any pending repeat so that AddLevel(0) runs only once.
						CancelInvoke ("_addLevel");
						AddLevel (0);
				} else
						Invoke ("_addLevel", 0.5f);
		}

		public void AddLevel (int experience)
		{
				// Rereads the saved value, so the stored experience rather than the in-memory one
				// is the base for the addition.
				StaticData.myPlayer.currentExperience = SaveData.Instance.getData ("currentExperience");
				StaticData.myPlayer.currentExperience += experience;

				// Send Coin Even for GA.
				if (GameLogic.Instance) {
						try {
								GameLogic.Instance.SendCoinEvent (StaticData.getGoldTotalCountLife);
						} catch (System.Exception) {
						}
				}

				SaveData.Instance._saveData_one ("currentExperience", StaticData.myPlayer.currentExperience);

				StaticData.myPlayer.previousExperience = SaveData.Instance.getData ("previousExperience");
				if (StaticData.myPlayer.previousExperience <= 0)
						StaticData.myPlayer.previousExperience = 20;
				StaticData.myPlayer.maxExperience = NewGetMaxExperience (StaticData.myPlayer.level);

				// At most one level is gained per call. For example, with a threshold of 100, a
				// current 90 plus 30 gives 120, which becomes 20 with one level up. Any surplus
				// that still exceeds the new threshold waits for the next AddLevel call.
				if (StaticData.myPlayer.currentExperience >= StaticData.myPlayer.maxExperience) {
						StaticData.myPlayer.maxExperience = NewGetMaxExperience (StaticData.myPlayer.level);
						SaveData.Instance._saveData_one ("previousExperience", StaticData.myPlayer.previousExperience);

						StaticData.myPlayer.previousExperience = SaveData.Instance.getData ("previousExperience");
						StaticData.myPlayer.currentExperience = StaticData.myPlayer.currentExperience - StaticData.myPlayer.maxExperience;
						SaveData.Instance._saveData_one ("currentExperience", StaticData.myPlayer.currentExperience);

						if (GameLogic.Instance) {
								// The reward is thrown for the level being left, before the
								// increment below.
								GameLogic.Instance.ThrowLevelUpReward (StaticData.myPlayer.level);
						}

						StaticData.myPlayer.level++;
						Canvas_GameUI.Instance.OnUpdatePlayerLevel ();
						
						// Check Open Function.
						GameLogic.Instance.CheckOpenFunction (StaticData.myPlayer.level);
						Canvas_GameUI.Instance.ChangeAchievementButtonState ();
			
						StaticData.myPlayer.maxExperience = NewGetMaxExperience (StaticData.myPlayer.level);
						// From level 10 upward, every level-up schedules an interstitial ad five
						// seconds later.
						if (StaticData.myPlayer.level >= 10 && AdManager.Instance) {
								AdManager.Instance.DelayShowInterstitialAd (5);
						}

						SaveData.Instance._saveData_one ("level", StaticData.myPlayer.level);
						if (StaticData.myLevel < StaticData.myPlayer.level)
								StaticData.myLevel = StaticData.myPlayer.level;
				}

				if (Canvas_BG.Instance) {
						Canvas_BG.Instance.showProgressBar ();
						Canvas_BG.Instance.showLevels ();
				}
		}

		private void waite ()
		{
				// Retries every second until a reward pack for type 1 is available, then shows it.
				ap = MyMessageType.getJiangLiType (1);
				if (ap == null) {
						Invoke ("waite", 1);
						return;
				}
				ExchangeAward.Instance.showAward (ap.daoJuType, ap.daoJuCount);
		}
			 
		public int getMaxExperience (int level, int tempExperience)
		{
				currentLevel = level;

				if (currentLevel <= 5) {
						// Level 3 gives ((2*20)+10)*2 = 100. For level 6, the else branch adds
						// (int)(220*0.7 + 45*3*0.3) = (int)194.5 = 194 to tempExperience.
						maxExperience = ((currentLevel - 1) * coinCountOffset + coinCount_start) * coinExperience;
				} else {
						maxExperience = tempExperience + (int)(((currentLevel - 1) * coinCountOffset + coinCount_start) * coinExperience * 0.7f
						+ ((currentLevel - 5) * magicCoinCountOffset + magicCoinCount_start) * magicCoinExperience * 0.3f);
				}

				return maxExperience;
		}

		// Get Max Experience.
		public int NewGetMaxExperience(int level)
		{
				currentLevel = level;
				// A threshold large enough that levels missing from the table effectively stop
				// levelling.
				int res = 10000000;
				// The level must be below the entry count. With keys 1..N, level N takes the else
				// branch and gets the large threshold.
				if(currentLevel < SettingsManager.LevelUpInfoDic.Count)
				{
						if( SettingsManager.LevelUpInfoDic.ContainsKey(currentLevel) )
						{
								res = SettingsManager.LevelUpInfoDic[currentLevel].exp;
				
								ExchangeAward.AwardType type = SettingsManager.LevelUpInfoDic[currentLevel].rewardType;
				
								// Looking up a threshold also updates the next-reward display as a
								// side effect.
								if (Canvas_BG.Instance!=null) {
										// If not null, set next level reward.
										Canvas_BG.Instance.ShowNextLevelUpReward (type);
								}
						}
						else
						{
								res = 10000000;
				
								// Set exp is over max level reward in ui.
								if (Canvas_BG.Instance!=null) {
										Canvas_BG.Instance.ShowNextLevelUpReward (ExchangeAward.AwardType.Coin1);
								}
								Debug.Log ("Not find level");
						}
				}
				else
				{
						res = 10000000;
				
						// Set exp is over max level reward in ui.
						if (Canvas_BG.Instance!=null) {
								Canvas_BG.Instance.ShowNextLevelUpReward (ExchangeAward.AwardType.Coin1);
						}
						Debug.Log ("Not find level");
				}
				
				return res;
		}

		/// <summary>
		/// Activates the loaded object on success; a failed load is ignored.
		/// </summary>
		public class LoadCallback : MyPool.IGetAssetListener
		{
				public void Succeed (GameObject go)
				{
						go.SetActive (true);
				}

				public void Failure ()
				{
				}
		}

}
