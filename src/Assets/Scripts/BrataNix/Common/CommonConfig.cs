/*
 * Holds game-wide tuning numbers, shop tables, display texts and package names as public static
 * fields. Any script can read or reassign them without an instance of this component, and every
 * change is seen by all callers for as long as the app runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CommonConfig : MonoBehaviour
{

	//金币初始数
	public static int Coin  = 45;

	//道具数(锤子2+魔法币3)
	public static int Props = 45;

	public static int Tool = 10;

	public static int BigMac = 20;

	public static int Doughnut = 20;

	public static int Waffle = 20;

	public static int FiletOFish = 20;

	public static int Sandwich = 20;

	//炸弹1
	public static int Coin1 = 70;

	//炸弹2
	public static int Coin2 = 0;

	//奖励转盘
	public static int MagicCoin1 = 30;

    /// <summary>
    /// There are 27 values in strictly rising order, from 100 up to 100000.
    /// </summary>
    public static List<int> CoinNumLevelList = new List<int> { 100, 200, 300, 400, 500 
            , 1000, 1500, 2000, 2500, 3000, 4000, 5000, 6000, 7000, 8000, 9000, 10000
            ,11000,12000,13000,14000,15000,20000,30000,40000,50000,100000};
    // 离线奖励金币的总上限
    public static int OfflineRewardCoinMax = 200;

    // 每隔30秒增加一个金币
    public static int OfflineRewardTime = 30;

    /// <summary>
    /// These three texts are identical, and their 20 is literal text that is not read from any
    /// numeric field, so changing a price means editing the text as well.
    /// </summary>
    public static string BuyWall= "You need 20 Special Coins to buy.";

	public static string BuyPush= "You need 20 Special Coins to buy.";

	public static string Need = "You need 20 Special Coins to buy.";

	/// <summary>
	/// The 200 and 10 in this text are also literal and are not taken from any field.
	/// </summary>
	public static string BuyMagic="200 Coins for 10 Special Coins.";

	public static string BuyOk ="Completion.";

	public static string MagicNeed = "Out of Special Coins";


    //商店金币商品售价
    public static List<int> ShopItemSellingprice = new List<int> { 20, 200, 400, 980, 1920, 3800 };
	//商店金币商品售数量
	public static List<int> ShopItemSellNumber = new List<int>{ 1, 10, 20, 50, 100,200};
    //商店钻石商品售价
    public static List<int> ShopItemSellingprice_2 = new List<int>{ 20, 20, 10, 5, 30, 0 };
    //商店钻石商品售数量
    public static List<int> ShopItemSellingprice_3 = new List<int>{ 4, 4, 2, 1, 6, 0  };

    //商店砖石商品标价
    public static List<int> ShopItemSellingprice_4 = new List<int>{ 300, 300, 300, 300, 300, 300 };



    //商店消费所用道具的图片名称
    public static List<string> BlueDiamondShopItemImageName = new List<string> { "Item_Push", "Item_Wall", "Item_Turntable", "Item_Slot", "Item_PrizeBox", "Item_MagicCoin" };
    /// <summary>
    /// Both image-name lists and both item-name lists hold the same six entries in the same order.
    /// They match the six entries of each shop price and count list above, so one index is valid
    /// across all of them.
    /// </summary>
    public static List<string> MagicCoinShopItemImageName = new List<string> { "Item_Push", "Item_Wall", "Item_Turntable", "Item_Slot", "Item_PrizeBox", "Item_MagicCoin" };
	public static List<string> BlueDiamondShopItemName = new List<string> {"Push","Wall","Turntable","Slot","PrizeBox","MagicCoin"};
	public static List<string> MagicCoinShopItemName = new List<string> {"Push","Wall","Turntable","Slot","PrizeBox","MagicCoin"};

	//使用钻石兑换道具
	public static string BlueDiamondName = "BlueDiamondCount";
    public static string GreenDiamondName = "GreenDiamondCount";
    public static string RedDiamondName = "RedDiamondCount";


    /// <summary>
    /// Both lists have three entries, so an index that is valid for one is valid for the other.
    /// </summary>
    public static List<int> DoubleNeedCoinList = new List<int> { 9,21,33};
    public static List<int> DoubleCostMagicCoinList = new List<int> { 50,100,200 };

	//每个卡片的商店出售价格
	public static int CollectionItemSellCoin = 8;

	//下班需要退还金币的概率
	public static int BackCoinRate = 5;

	//离线奖励金币数量
	public static int OfflineCoinMax = 10;



	//赠钱列表
	public static List<int> ManyCoinList=new List<int> {0,15,20,25,30,35,40};

	//解放墙格和推针需要的等级
	public static int OpenWallLevel = 1;

	public static int OpenPushLevel = 1;


	//我玩过水果机了
	public static bool SlotFirst = false;
	//我玩过老虎机了
	public static bool TurntableFirst = false;

	public static List<string> PackageNameList = new List<string> { "com.ZM.CoinPusher","com.ZM.CoinSlot01","com.ZM.CoinSlot02"
			,"com.ZM.CoinPusher02"};
	/// <summary>
	/// Equals the first entry of PackageNameList, so a lookup of this value in that list finds
	/// index 0.
	/// </summary>
	public static string MyPackageName = "com.ZM.CoinPusher";
	//显示推广按钮时间
	public static int ShowMoreGameButtonTime = 300;

	//前往推广的概率
	public static int AdRate = 20;

	public static int AdRate2 = 10;

	public static int AdRate3 = 1;


}
