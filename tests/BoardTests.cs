/*
 * Drives the game through Player.Run: each test types taps, waits, clicks and collider entries
 * into a new or prepared save, then checks the printed scene dumps and the PlayerPrefs and shared
 * values written to that save. Every Run is a separate process, so state carries over only through
 * a save folder that a test passes to Run twice. The counts, positions and rewards asserted here
 * follow from fixed starting values and, where a comment names one, a random seed.
 */
using System.Linq;
using Xunit;

public class BoardTests
{

    [Fact]
    public void TapDropsACoinForACoinAndACharge_ChargesRefill_Every20thDropGivesTheClickReward()
    {
        // Each accepted tap costs one coin and one charge: three taps leave 197 coins and 5 of the
        // 8 charges that the refused tap in the next test shows, and the 2-second wait gives one
        // charge back; seventeen more taps, one a second, make 20 drops.
        string o = Player.Run(Player.NewSave(), Player.Start + "tap 540\ntap 300\ntap 800\nshow Canvas_GameUI/CoinNumber\n"
            + "show Canvas_BG/createCD_BG\nwait 2\nshow Canvas_BG/createCD_BG\n" + Player.Repeat("tap 540\nwait 1\n", 17) + "show\n");
        Assert.Contains("CoinNumber digits=197\ncreateCD_BG digits=5\ncreateCD_BG digits=6", o);
        Assert.Contains("Item_Slot\nCoin_1 x23\n", o); // 20 drops and the click reward's 3 coins (seed 1)
    }

    [Fact]
    public void TapIsRefusedWithTooFewCoinsNoChargesOrAnotherViewOnTop()
    {
        // With no coins the tap is refused, so the charges stay at 8.
        string poor = Player.Run(Player.Saved(null, "playerGuide=1", "currentTotalCoins=0"), Player.Start + "tap 540\nshow Canvas_BG/createCD_BG\n");
        Assert.Contains("createCD_BG digits=8", poor);

        // The first tap comes before Start, while loading; of the nine taps after Start only eight
        // find a charge, and the last tap is made with the quest view open.
        string o = Player.Run(Player.NewSave(), "tap 540\n" + Player.Start + Player.Repeat("tap 540\n", 9) + "show Canvas_BG/createCD_BG\n"
            + "show Canvas_GameUI/CoinNumber\nwait 2\nclick Canvas_GameUI/button_Quest\ntap 540\nshow\n");
        // Eight drops leave 0 charges and 200 minus 8 coins.
        Assert.Contains("createCD_BG digits=0\nCoinNumber digits=192", o);
        Assert.Contains("Item_Slot\nCoin_1 x8\n", o); // none while loading, 8 of 9 taps, none under Canvas_Quest
    }

    [Fact]
    public void FrontEdgeRaisesTheGaugeLightsCakesQueuesTheLotteryAndCountsItems()
    {
        // level 6 with 205 exp: Exp_02 levels up, and the level 6 reward drops a Pebble_1
        string save = Player.Saved("Cake_1 Item_Slot Item_Box Energy_01 Exp_02 diamond_blue diamond_green diamond_red 1001 Coin_1", "level=6", "currentExperience=205");
        // Each listed object, Pebble_1 included, is entered into the front edge's collider once,
        // and the two --share options start the device's blue and green counts at 3 and 5.
        string o = Player.Run(save, Player.Start + string.Concat("Cake_1 Item_Slot Item_Box Energy_01 Exp_02 diamond_blue diamond_green diamond_red 1001 Coin_1 Pebble_1"
            .Split(' ').Select(n => $"enter {n} FormDownCollider\n")) + "show Canvas_BG/cakes\nshow Canvas_GameUI/ShakeButton\nshow\n"
            + ScreenTests.Shop + "click Canvas_Shop/bShopTab3\nshow Canvas_Shop/obj_ShopMoney\n",
            "--share", "BlueDiamondCount=3", "--share", "GreenDiamondCount=5");
        Assert.Contains("cakes\n  cake1\n", o);
        // A gauge of 20 over 150 gives 0.13, the same ratio that every shake-button fill in
        // PowerUpTests follows.
        Assert.Contains("shakeExp [] fill=0.13", o);
        Assert.Equal("20", Player.Pref(save, "shakePowerGauge")); // +1 each, +10 for Energy_01
        Assert.Contains("jiangli", o); // the lottery ran for Item_Slot
        Assert.Matches(@"\n10(0[2-9]|1\d)\n", o); // Item_Box's collection item
        Assert.Equal("7", Player.Pref(save, "level"));
        Assert.Equal("1", Player.Pref(save, "turntableCount"));
        Assert.Equal("1", Player.Pref(save, "1001"));
        Assert.Equal("1", Player.Pref(save, "6")); // quest 1001 counts Coin_1
        Assert.Contains("BlueDiamondCount\tint\t4\nGreenDiamondCount\tint\t6\nRedDiamondCount\tint\t1", Player.Shared(save)); // each gem adds one to the device's count
        // The shop shows the shared blue count: 3 plus the one gem.
        Assert.Contains("Image_ShopMoneyType [Item_Gemstone_Blue]\n  text_MoneyType \"4\"", o);
    }

    [Fact]
    public void BasketCoinAddsItsValueLightsAStarAndTheLotteryDropsItsReward()
    {
        // Two basket coins add one coin each (200 to 202) and light the first star; the lottery
        // reel spins a second later, and its reward shows after seven more seconds.
        string o = Player.Run(Player.NewSave(), Player.Start + "enter Coin_1 BasketCollider\nenter Coin_1 BasketCollider\nshow Canvas_BG/stars\n"
            + "show Canvas_GameUI/CoinNumber\nshow Canvas_getCount\nwait 1\nshow Canvas_ChouJiang/one\nwait 7\nshow\n"
            + "send Canvas_GetDaoJu DestroyTime\nshow Canvas_GetDaoJu\n");
        Assert.Contains("stars\n  star1\nCoinNumber digits=202", o);
        Assert.Contains("text \"+1\"", o);
        Assert.Matches(@"one\n  0 \[\d+\]", o); // the reel spins
        Assert.Matches(@"Canvas_GetDaoJu\n  daoju \[AnimSprites\d+\]", o);
        // Sending DestroyTime to the reward view hides it.
        Assert.Contains("show: Canvas_GetDaoJu inactive", o);
    }

    [Fact]
    public void LossEdgeReturnsObjectsToThePoolAndBackCoinReturnsCoins()
    {
        // collection 2 (BackCoin buff) at 5 stars: 25 in 1001 per coin
        string o = Player.Run(Player.Saved(null, "2=5"), Player.Start + Player.Repeat("enter Coin_1 DestroyGoldPanel\n", 42)
            + "enter Cake_3 DestroyGoldPanel\nenter Item_Slot DestroyGoldPanel\nshow\n");
        Assert.DoesNotMatch(@"\n(Coin_1|Cake_3|Item_Slot)", o);
        Assert.Contains("CoinNumber digits=201", o);
        Assert.Contains("\nEffect_BackCoin(Clone)\n", o);
        Assert.Matches(@"\nMagicCoin_\d+\n", o); // with the cake back in the pool, the basket drops a special coin
    }

    [Fact]
    public void FiveCakesRain500CoinsAndReset()
    {
        string save = Player.Saved("Cake_1 Cake_2 Cake_3 Cake_4 Cake_5");
        // The first four cakes light cake1 to cake4; the fifth clears the row, rains 50 Coin_10,
        // the 500 coins of the test's name, and sets cakes5 back to 0.
        string o = Player.Run(save, Player.Start + "enter Cake_1 FormDownCollider\nenter Cake_2 FormDownCollider\nenter Cake_3 FormDownCollider\n"
            + "enter Cake_4 FormDownCollider\nshow Canvas_BG/cakes\nenter Cake_5 FormDownCollider\nshow Canvas_BG/cakes\nwait 5\nshow\n");
        Assert.Contains("  cake4\ncakes\n", o);
        Assert.Contains("\nCoin_10 x50\n", o);
        Assert.Equal("0", Player.Pref(save, "cakes5"));
    }

    [Fact]
    public void ExpBelowTheLevelsExpMovesTheBarAndReachingItLevelsUpWithTheRewardAndTheNextLevelsBar()
    {
        string save = Player.Saved("Exp_01 Exp_03 Exp_03 Exp_01");
        string o = Player.Run(save, Player.Start + "enter Exp_01 FormDownCollider\nshow Canvas_BG\nenter Exp_03 FormDownCollider\nwait 1\nshow\n"
            + "enter Exp_03 FormDownCollider\nenter Exp_01 FormDownCollider\nshow Canvas_BG/experience_BG\nshow Canvas_BG/level_num\n");
        // Exp_01 fills half of level 1's 20, so it is worth 10, and Exp_03 then adds 30.
        Assert.Contains("progressBar [] fill=0.50\n    image_LevelUpReward [Item_Coin]\n    number_BG digits=0\n  cakes\n  level_num digits=1", o);
        // 40 of level 1's 20: level 2 with 20 of its 60
        Assert.Contains("progressBar [] fill=0.33\n    image_LevelUpReward [Item_MagicCoin]\n    number_BG digits=0\n  cakes\n  level_num digits=2", o);
        Assert.Contains("\nCoin_1 x10\n", o); // the level 1 reward
        // 20 + 30 + 10 = 60, so the bar empties at level 3.
        Assert.Matches(@"progressBar \[\] fill=0.00\n.*\n.*\nlevel_num digits=3", o); // exactly 60 reaches level 3
        Assert.Equal("3", Player.Pref(save, "level"));
    }

    [Fact]
    public void TheBoardSavedWhilePlayingIsLaidOutAtTheNextStart()
    {
        string save = Player.NewSave();
        // Two taps and a cake over the front edge, then a wait of more than a minute before pos is
        // read.
        string first = Player.Run(save, Player.Start + "tap 540\ntap 300\nenter Cake_3 FormDownCollider\nwait 61\nshow\n");
        Assert.StartsWith("Coin_1,-2.7,-1.1,4.55,270,0,0;", Player.Pref(save, "pos"));
        string second = Player.Run(save, Player.Start + "show\n");
        Assert.Contains("\nCoin_1 x42\nItem_Slot\nCoin_1 x2\n", first);
        Assert.Contains("\nCoin_1 x42\nItem_Slot\nCoin_1 x2\n", second);
        // The cake that went over the edge is not laid out again.
        Assert.DoesNotMatch(@"\nCake_\d\n", second);

        string collection = Player.Saved("1001 Coin_1");
        Player.Run(collection, Player.Start + "wait 61\n");
        Assert.StartsWith("1001,0,5,0,270,0,0;Coin_1", Player.Pref(collection, "pos")); // a collection item stays on the saved board
    }

    [Fact]
    public void TheBoardPushesEachObjectTouchingItOnceAndNoneThatWentBackToThePool()
    {
        string save = Player.NewSave();
        // Coin_1 touches the board both before and after a Coin_1 goes over the front edge into
        // the pool, and the cake touches it once; the tap then drops a coin taken back from the
        // pool.
        Player.Run(save, Player.Start + "collide Coin_1 Board_Stay\nenter Coin_1 FormDownCollider\ncollide Coin_1 Board_Stay\ncollide Cake_3 Board_Stay\n"
            + "tap 540\nwait 61\n");
        string pos = Player.Pref(save, "pos");
        Assert.StartsWith("Coin_1,0,6,3,270,0,0;", pos); // the dropped coin, the first one taken back from the pool
        Assert.Contains(";Coin_1,-2.7,-1.1,-18.8", pos); // the second coin, though the cake touched the board after it
        Assert.Matches(@";Cake_3,[^,]+,[^,]+,-22\.3", pos); // pushed once, at the board's pace
    }
}
