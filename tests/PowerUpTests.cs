/*
 * Checks the paid power-ups on Canvas_GameUI/Packsack_BG: the wall, the push and the basket, plus
 * the shake gauge and the meteorite and magnet items. A button with stock uses one, and a button
 * without stock opens Canvas_tooltip_confirm, where confirm buys for 20 special coins and confirm1
 * closes the result. Tests build their command scripts from the helpers below and pass --seed
 * where a random reward must come out a set way.
 */
using System.Linq;
using Xunit;

public class PowerUpTests
{
    const string Pack = "click Canvas_GameUI/Packsack_BG/", Tip = "click Canvas_tooltip_confirm/tooltip_bg/btn_";
    const string BuyBasket = Pack + "Basket_Btn\n" + Tip + "confirm\n" + Tip + "confirm1\n";

    /// <summary>
    /// 8 + 8 + 4 = 20 drops: eight taps use up the charges, and 16 seconds bring them back before
    /// the next eight.
    /// </summary>
    static readonly string Drop20 = Player.Repeat(Player.Repeat("tap 540\n", 8) + "wait 16\n", 2) + Player.Repeat("tap 540\n", 4) + "wait 1\n";

    // n new coins dropped and pushed over the front edge, 8 at a time after the charges refill.
    static string Front(int n) => string.Concat(Enumerable.Range(0, n).Select(i => (i % 8 == 0 ? "wait 16\n" : "") + "tap 540\nenter Coin_1 FormDownCollider\n"));

    [Fact]
    public void WallFromStockRisesFor15SecondsAndTheBoardEventShowsTheHorn()
    {
        string save = Player.NewSave();
        // After the purchase and 15 seconds the wall is down with one in stock; pressing again
        // uses that one and raises the wall for more than 14.9 and less than 15.1 seconds.
        string o = Player.Run(save, Player.Start + Pack + "Board_Btn\n" + Tip + "confirm\n" + Tip + "confirm1\nwait 15\nshow Board\n"
            + "show Canvas_GameUI/Packsack_BG/Board_Btn\n" + Pack + "Board_Btn\nshow Canvas_GameUI/Packsack_BG/Board_Btn\nshow Board\nwait 14.9\nshow Board\nwait 0.2\nshow Board\n"
            + "send Board playLaBaAnim\nshow Canvas_LaBa\nwait 6\nshow Canvas_LaBa\n");
        Assert.Contains("Board\nBoard_Btn [] (button) digits=1\n", o);
        Assert.Contains("Board_Btn [] (button) digits=0\nBoard {isUp}\nBoard {isUp}\nBoard\n", o);
        // Sending playLaBaAnim to the board plays the horn, and six seconds later the horn view is
        // inactive.
        Assert.Contains("  laba {isPlay}\nshow: Canvas_LaBa inactive", o);
        Assert.Equal("0", Player.Pref(save, "boardCount"));
    }

    [Fact]
    public void PushFromStockIsUsedAndWithoutStockOffered()
    {
        string save = Player.NewSave();
        string o = Player.Run(save, Player.Start + Pack + "MovePanel_Btn\nshow Canvas_tooltip_confirm/tooltip_bg/text\n" + Tip + "confirm\n" + Tip + "confirm1\n"
            + "show Canvas_GameUI/Packsack_BG/MovePanel_Btn\n" + Pack + "MovePanel_Btn\nshow Canvas_GameUI/Packsack_BG/MovePanel_Btn\nshow Canvas_tooltip_confirm\n");
        Assert.Contains("text \"You need 20 Special Coins to buy.\"", o);
        Assert.Contains("LogEvent Buy Buyclick buyPushEd 0\nMovePanel_Btn [] (button) digits=1\n", o);
        Assert.Contains("LogEvent buttons game movepanel 0\nMovePanel_Btn [] (button) digits=0\nshow: Canvas_tooltip_confirm inactive", o);
        Assert.Equal("0", Player.Pref(save, "movePanelCount"));
        // One purchase of 20 from the 200 special coins that the offer test below drains.
        Assert.Equal("180", Player.Pref(save, "currentTotalMagicCoin"));
    }

    [Fact]
    public void BasketFromStockWidensFor15SecondsAndWithoutStockIsOffered()
    {
        // seed 11: the basket lottery gives a basket item
        string save = Player.NewSave();
        // The basket coin's lottery, given 12 seconds, puts one basket item in stock; using it
        // raises the basket's z scale from 3.75 to 6 for about 15 seconds, and a later press
        // without stock opens the offer, whose confirm widens it again.
        string o = Player.Run(save, Player.Start + "enter Coin_1 BasketCollider\nwait 12\nshow Canvas_GameUI/Packsack_BG/Basket_Btn\n" + Pack + "Basket_Btn\n"
            + "show Canvas_GameUI/Packsack_BG/Basket_Btn\nshow Basket\nwait 14.9\nshow Basket\nwait 0.2\nshow Basket\n"
            + Pack + "Basket_Btn\nshow Canvas_tooltip_confirm/tooltip_bg/daoju\n" + Tip + "confirm\nshow Basket\n", "--seed", "11");
        Assert.Contains("Basket_Btn [] (button) digits=1\ndevice: LogEvent buttons game basket 0\nBasket_Btn [] (button) digits=0\nBasket scale=3.75,5,6\nBasket scale=3.75,5,6\nBasket scale=3.75,5,3.75\n", o);
        Assert.Matches(@"daoju \[daojuSprites2\]\n(device: .*\n)*Basket scale=3.75,5,6\n", o);
        Assert.Equal("180", Player.Pref(save, "currentTotalMagicCoin"));
    }

    [Fact]
    public void FrontObjectsAndEnergyFillTheGaugeAndShakingEmptiesIt()
    {
        // seed 21: the 20th drop's reward is an Energy_01
        string save = Player.NewSave();
        // 42 front coins give a gauge of 42, fill 0.28 (42 over 150); Energy_01 raises it to 53,
        // fill 0.35, past the 50 the button needs; the coin right after the shake adds nothing,
        // and the one a second later adds 1.
        string o = Player.Run(save, Player.Start + Drop20 + Player.Repeat("enter Coin_1 FormDownCollider\n", 42) + "show Canvas_GameUI/ShakeButton\n"
            + "enter Energy_01 FormDownCollider\nshow Canvas_GameUI/ShakeButton\nclick Canvas_GameUI/ShakeButton\n"
            + "enter Coin_1 FormDownCollider\nshow Canvas_GameUI/ShakeButton\nwait 1\nenter Coin_1 FormDownCollider\nshow Canvas_GameUI/ShakeButton\n", "--seed", "21");
        Assert.Contains("ShakeButton [Btn_Shake_Gray] (button off)\n  shakeExp [] fill=0.28\n", o);
        Assert.Contains("ShakeButton [Btn_Shake] (button)\n  shakeExp [] fill=0.35\n", o);
        Assert.Contains("shake01 0\n", o);
        Assert.Contains("  shakeExp [] fill=0.00\nShakeButton [Btn_Shake_Gray] (button off)\n  shakeExp [] fill=0.01\n", o);
        Assert.Equal("1", Player.Pref(save, "shakePowerGauge"));
    }

    [Fact]
    public void MeteoriteAndMagnetItemsDropTheirObjectsAtTheFront()
    {
        // seed 5: the basket lottery gives a meteorite item
        string meteorite = Player.Run(Player.NewSave(), Player.Start + "enter Coin_1 BasketCollider\nwait 12\nenter meteorolite_daoJu FormDownCollider\nshow meteorolite\nshow meteorolite_daoJu\n", "--seed", "5");
        // The meteorite shows and its item object goes inactive.
        Assert.Contains("\nmeteorolite\nshow: meteorolite_daoJu inactive\n", meteorite);

        // seed 25: the 20th drop gives a Pebble_3, whose wheel gives a magnet item
        string magnet = Player.Run(Player.NewSave(), Player.Start + Drop20 + "enter Pebble_3 FormDownCollider\nwait 2\nclick Canvas_Turntable/btn_start\nwait 15\nenter Inhale_daoJu FormDownCollider\nshow Inhale\nwait 3\nshow Inhale\n", "--seed", "25");
        // The magnet's Inhale object shows when the item lands and is inactive 3 seconds later.
        Assert.Contains("\nInhale\nshow: Inhale inactive\n", magnet);
    }

    [Fact]
    public void OfferSellsForTwentySpecialCoinsAndRefusesWithFewer()
    {
        string save = Player.NewSave();
        // Cancel closes the offer; one wall and nine baskets at 20 each spend all 200 special
        // coins, so the push offer then shows tooltipMsgs0 and the count stays 0.
        string o = Player.Run(save, Player.Start + Pack + "Board_Btn\nshow Canvas_tooltip_confirm\n" + Tip + "cancel\nshow Canvas_tooltip_confirm\n"
            + Pack + "Board_Btn\n" + Tip + "confirm\nshow Canvas_tooltip_confirm\nshow Board\n" + Tip + "confirm1\n" + Player.Repeat(BuyBasket, 9)
            + Pack + "MovePanel_Btn\nshow Canvas_tooltip_confirm\n" + Tip + "confirm1\nshow Canvas_tooltip_confirm\nshow Canvas_GameUI/MagicCoinNumber\n");
        Assert.Contains("    btn_confirm (button)\n    btn_cancel (button)\nshow: Canvas_tooltip_confirm inactive\n", o);
        Assert.Contains("text \"Completion.\"\n    daoju\n    Coin_Insufficient [tooltipMsgs3]\n    btn_confirm1 (button)\nBoard {isUp}\n", o);
        Assert.Contains("Coin_Insufficient [tooltipMsgs0]\n    btn_confirm1 (button)\nshow: Canvas_tooltip_confirm inactive\nMagicCoinNumber digits=0\n", o);
        Assert.Equal("1", Player.Pref(save, "boardCount"));
        Assert.Equal("0", Player.Pref(save, "movePanelCount"));
    }

    [Fact]
    public void ShakeButtonNeedsMoreThan50AndTheGearIsGaugeOver50()
    {
        // 42 front coins plus Front(8) make a gauge of 50, fill 0.33, with the button still off;
        // 49 more make 99, and shaking plays shake01 and empties it; 100 more give 0.67 and
        // shake02.
        string o = Player.Run(Player.NewSave(), Player.Start + Player.Repeat("enter Coin_1 FormDownCollider\n", 42) + Front(8) + "show Canvas_GameUI/ShakeButton\n"
            + Front(49) + "show Canvas_GameUI/ShakeButton/shakeExp\nclick Canvas_GameUI/ShakeButton\n"
            + Front(100) + "show Canvas_GameUI/ShakeButton/shakeExp\nclick Canvas_GameUI/ShakeButton\n");
        Assert.Contains("ShakeButton [Btn_Shake_Gray] (button off)\n  shakeExp [] fill=0.33\n", o);
        Assert.Matches(@"shakeExp \[\] fill=0\.66\n(.|\n)*shake01 0\n(.|\n)*shakeExp \[\] fill=0\.67\n(.|\n)*shake02 0\n", o);
    }
}
