/*
 * Holds game-wide state as static fields that any script can read and write: coin and magic-coin
 * totals, milestone queues, collection, quest and achievement tables, shop timestamps, guide and
 * effect flags, and the current UI state. The only logic is in two counter methods. They push
 * milestone values into queues for other code to dequeue, then wrap their counters back to zero.
 * Being static, the fields last for the whole run and are shared by every instance and scene.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;


public class StaticData : MonoBehaviour  {

	#region 数据统计

	/// <summary>
	/// FIFO of int values for award animations; values come out in the order they were enqueued.
	/// </summary>
	public static Queue<int> awardAnimaQueue = new Queue<int>();
	public static int currentGoldCount = 0;
	public static int getGoldTotalCountLife = 0;
	/// <summary>
	/// Incremented by statisticsGetGoldCount; it climbs to 100 and then returns to 0.
	/// </summary>
	public static int getGoldTotalCount = 0;
	public static int expendGoldTotalCount = 0;
	public static int currentAwardType = 0;
	/// <summary>
	/// Receives 3, 5, 10, 15, 50 and 100, each once per 100-call cycle of statisticsGetGoldCount.
	/// </summary>
	public static Queue<int> getMoreGoldQueue = new Queue<int>();
	/// <summary>
	/// Receives 100, 150 and 300, each once per 300-call cycle of statisticsExpendGoldTotalCount.
	/// </summary>
	public static Queue<int> expendGoldQueue = new Queue<int>();
	public static bool isMoreMovePanelLength = false;
	public static bool isBasketScale = false;
	public static bool isPointerRotatring = false;
	public static bool isPointerRotatStart = false;





	public static bool isB_award_cd = false;
	public static bool isS_award_cd = false;
	

	/// <summary>
	/// Four separate maps from an int key to AwardData records; each starts empty.
	/// </summary>
	public static Dictionary<int,AwardData> mNeedleDic = new Dictionary<int,AwardData>();
	public static Dictionary<int,AwardData> mNeedleDic1 = new Dictionary<int,AwardData>();
	public static Dictionary<int,AwardData> mNeedleDic2 = new Dictionary<int,AwardData>();
	public static Dictionary<int,AwardData> mNeedleDic3 = new Dictionary<int,AwardData>();


	public static int currentMagicCoinCount = 0;

	public static string path = string.Empty;


	/// <summary>
	/// Counts one gold gain and enqueues the new count whenever it reaches a milestone, at most one
	/// value per call. After 100 the count resets, so the 103rd call since start makes the count 3
	/// again and enqueues 3 a second time.
	/// </summary>
	public static void statisticsGetGoldCount()
	{
		getGoldTotalCount++;
		if (getGoldTotalCount == 3) {
			getMoreGoldQueue.Enqueue(3);
		}
		if (getGoldTotalCount == 5) {
			getMoreGoldQueue.Enqueue(5);
		}
		if (getGoldTotalCount == 10) {
			getMoreGoldQueue.Enqueue(10);
		}
		if (getGoldTotalCount == 15) {
			getMoreGoldQueue.Enqueue(15);
		}
		if (getGoldTotalCount == 50) {
			getMoreGoldQueue.Enqueue(50);
		}
		if (getGoldTotalCount == 100) {
			getMoreGoldQueue.Enqueue(100);
			// The reset comes after the enqueue so 100 is still reported; without it the count
			// would climb past 100 and the milestones would not repeat.
			getGoldTotalCount = 0;
		}
	}

	/// <summary>
	/// Same scheme for spending: milestones at 100, 150 and 300, then a reset, so calls 400 and 450
	/// enqueue 100 and 150 again.
	/// </summary>
	public static void statisticsExpendGoldTotalCount()
	{
		expendGoldTotalCount++;
		if (expendGoldTotalCount == 100) {
			expendGoldQueue.Enqueue(100);
		}
		if (expendGoldTotalCount == 150) {
			expendGoldQueue.Enqueue(150);
		}
		if (expendGoldTotalCount == 300) {
			expendGoldQueue.Enqueue(300);
			expendGoldTotalCount = 0;
		}
	}

	#endregion




	#region 收藏系统

	/// <summary>
	/// Both start empty; each maps an int key to an int value for the collection region.
	/// </summary>
	public static Dictionary<int,int> collectionItemCountDic = new Dictionary<int,int>();
	public static Dictionary<int,int> collectionLevelDic = new Dictionary<int,int>();

	#endregion



	#region 任务系统
	/// <summary>
	/// Starts at 1001, next to an int-to-int count map that starts empty.
	/// </summary>
	public static int questId = 1001;
	public static Dictionary<int,int> questItemCountDic = new Dictionary<int,int>();	
	public static bool isGettheQuest = false;


	#endregion



	#region 成就系统
	/// <summary>
	/// Starts at 10001, five digits against the quest id's four.
	/// </summary>
	public static int achievementId = 10001;
	public static Dictionary<int, int> achievementItemCountDic = new Dictionary<int, int>();
	public static int achievementUesCount = 0;
	public static int achievementRecordNum = 0;

	#endregion



	#region UI交互



	public static int interaction_StartSlots = 0;
	public static int interaction_StartTurntable = 0;
	public static int interaction_Coins01 = 0;
	public static int interaction_MagicCoins01 = 0;

	#endregion



	public static bool isMoveDown_slot = false;



	public static List<myGameObject> _gameObjiectList = new List<myGameObject>();


	public static List<GameObject> currentToltalCoinList = new List<GameObject>();
	public static int SlotType = 0;
	
	public static Dictionary<string,int> slotTypeList = new Dictionary<string, int>();
	public static List<GameObject> canJumpObjectList = new List<GameObject>();
	/// <summary>
	/// Five shop timestamps that hold DateTime.MinValue until assigned, since DateTime is a struct.
	/// </summary>
	public static DateTime MagicCoinShopItem1;
	public static DateTime MagicCoinShopItem2;
	public static DateTime MagicCoinShopItem3;
	public static DateTime MagicCoinShopItem4;
	public static DateTime MagicCoinShopItem5;


	public static bool isCanLogin = false;
	public static int currentTotalCoins = 0;
	/// <summary>
	/// One shared PlayerAttribute and, below it, one shared PlayerCakes are created when the class
	/// is first used.
	/// </summary>
	public static PlayerAttribute myPlayer = new PlayerAttribute();
	public static short myLevel = 1;
	public static int currentTotalMagicCoin = 0;
	public static int tooltipType = 0;
	public static int daoJuType = 0;
	public static int ShopItemType = 0;
	
	public static PlayerCakes myCakes= new PlayerCakes();




	public static bool isPlayAnimator = false;

	//上板子时间
	public static bool isBoarding = false;


	/// <summary>
	/// Three float timers and three short counts pair up by name (board, move panel and basket),
	/// all starting at zero.
	/// </summary>
	public static float boardTime = 0.0f;
	public static float movePanelTime = 0.0f;
	public static float basketTime =0.0f;

	public static short boardCount = 0;
	public static short movePanelCount = 0;
	public static short basketCount = 0;
	public static int GemstoneBlueCount = 0;
	public static int GemstoneGreenCount = 0;
	public static int GemstoneRedCount = 0;
	//0 没有推送礼包 1 成功推送数据但是玩家未玩 礼包隐藏  2推送数据成功&&玩家玩 礼包解锁
	public static int PushGiftState = 0;

	
	public static int turntableCount =0;
	
	
	public static Dictionary<int,int> attackAnim = new Dictionary<int, int>();

	public static int ChouJiangCount = 0;

	/// <summary>
	/// Queue of AwardPack objects, kept apart from myAwardPackList, which is the list
	/// MyMessageType.getJiangLiType searches.
	/// </summary>
	public static Queue<AwardPack> panAwardPack = new Queue<AwardPack>();

	public static bool isCanMoveCoin = false;
	public static bool isCanMoveCoin1 = false;
	public static bool isMaxCreate = false;
	public static bool isCanStartGame = false;
	public static bool isGetCoinCD = false;
	public static bool isCanCreateObject = false;
	public static bool isCanNext = false;

	
	
	////////////////////////////////////新手引导///////////////////////

	public static bool Guide_1 = true;
	/// <summary>
	/// All five guide flags, Guide_1 included, start true.
	/// </summary>
	public static bool Guide_2 = true;
	public static bool Guide_3 = true;
	public static bool Guide_4 = true;
	public static bool Guide_5 = true;
	//////////////////神奇石头摇力值////////////////////
	public static int shakePowerGauge = 0;
	/// <summary>
	/// Defaults of 3 and 50 that sit beside shakePowerGauge, which starts at 0.
	/// </summary>
	public static int shakePowerGaugeNum = 3;
	public static int shakePowerGaugeLimit = 50;
	public static bool is_Shakeperiod = false;

	////////////////////玩家奖品包裹///////////////////////

	public static List<AwardPack> myAwardPackList = new List<AwardPack>();


	public static string userID = string.Empty;


	public static GameState currentGameState = GameState.Loading;

	/// <summary>
	/// Each state has an explicit int from 0 to 13, so its number stays fixed if entries are
	/// reordered or cast to int.
	/// </summary>
	public enum GameState
	{
		Loading = 0,
		GameUI = 1,
		tooltipConfirm = 2,
		Turntable = 3,
		messagetooltip = 4,
		help = 5,
		DayReward = 6,
		Shop = 7,
		Collection = 8,
		NewCanvas = 9,
		Canvas_GM = 10,
		Canvas_NewTurntable = 11,
		Canvas_Menu = 12,
		PushGift = 13
	
	}







	public static List<int> ChouJiangResults = new List<int>();




	public static bool isCollectionCake = false;
	//背景类型
	public static int BGType = 1;


	/// <summary>
	/// Three counts and four flags for water, fire, wind and all, each starting at zero or false.
	/// </summary>
	public static int waterCount = 0;
	public static int fireCount = 0;
	public static int windCount = 0;
	public static bool isWater = false;
	public static bool isFire = false;
	public static bool isWind = false;
	public static bool isAll = false;


	public static int xiaoguoUIIndex = 3;

	//收到push通知
	public static bool isReceiveMsg = false;
	//发送push通知
	public static bool isSendMsg = false;

	public static bool isBreak = false;


	/// <summary>
	/// Starts true, unlike most flags here.
	/// </summary>
	public static bool isCanTouchMove = true;

	public static bool isCanShowAds = false;



	
}
