/*
 * Exercises double mode, the shop, the collection and level-gated menu entries through scripted
 * runs of the game. Each test seeds a save with Player.Save where it needs money, level or item
 * counts. It runs a script of clicks, taps and waits built from the shared step strings, then
 * checks the text dump and stored prefs. Several tests run twice on one save to prove a purchase
 * or lock was stored.
 */
using System;
using System.Linq;
using Xunit;

public class ScreenTests
{
    const string Menu = "click Canvas_GameUI/btn_Menu\nwait 0.1\n";
    internal const string Shop = Menu + "click Canvas_Menu/button_Shop\nwait 0.1\n";
    /// <summary>
    /// Confirms a purchase, shows the confirm tooltip with its result and closes it with the second
    /// button.
    /// </summary>
    const string Yes = "wait 0.1\nclick Canvas_tooltip_confirm/tooltip_bg/btn_confirm\nshow Canvas_tooltip_confirm\nclick Canvas_tooltip_confirm/tooltip_bg/btn_confirm1\n";
    /// <summary>
    /// Takes a mode suffix such as Double1, Double2 or DoubleNormal to pick the button in the
    /// open-double animation.
    /// </summary>
    const string Double = "click Canvas_GameUI/anim_OpenDouble/button_";
    const string Tip = "show Canvas_GameUI/Tips_ChangeDouble\n";

    [Fact]
    public void DoubleModeNeedsLevelThenPaysAndMultipliesCostAndValue()
    {
        string save = Player.NewSave();
        string low = Player.Run(save, Player.Start + "click Canvas_GameUI/button_OpenDouble\n" + Double + "Double1\n" + Tip);
        // At the starting level the switch to double is refused: the coin state is wrong while the
        // magic state is right, and the confirm button is off.
        Assert.Contains("doubleType\n  image_CoinState [Tag_Wrong]\n  image_MagicState [Tag_Right]\n  button_ChangeDoubleYes [] (button off)", low);

        // Level 9 allows double mode in the next run.
        Player.Save(save, null, "level=9");
        // After switching, a drop costs 2 coins (200 to 198) and a coin in the basket pays 2 (back
        // to 200). The switch took 50 magic coins (200 to 150). Switching back to normal restores
        // a 1-coin drop (199) and removes the basket child.
        string x2 = Player.Run(save, Player.Start + Double + "Double1\nclick Canvas_GameUI/Tips_ChangeDouble/button_ChangeDoubleYes\n"
            + "show Canvas_GameUI/image_CurDoubleType\nshow NewBasket\ntap 540\nwait 0.1\nshow Canvas_GameUI/CoinNumber\n"
            + "enter Coin_1 BasketCollider\nshow Canvas_GameUI/CoinNumber\nshow Canvas_GameUI/MagicCoinNumber\n"
            + Double + "DoubleNormal\n" + Tip + "click Canvas_GameUI/Tips_ChangeDouble/button_ChangeDoubleYes\ntap 540\nwait 0.1\nshow NewBasket\nshow Canvas_GameUI/CoinNumber\n");
        Assert.Contains("image_CurDoubleType [Spr_DoubleMode_Title]\nNewBasket\n  newBasket\n", x2);
        Assert.Contains("CoinNumber digits=198", x2);
        Assert.Contains("CoinNumber digits=200", x2);
        Assert.Contains("MagicCoinNumber digits=150", x2);
        Assert.Contains("normalType\n  image_CoinState [Tag_Right]\n  image_MagicState [Tag_Right]\n  button_ChangeDoubleYes [] (button)", x2);
        Assert.Contains("NewBasket\nCoinNumber digits=199", x2);
    }

    [Fact]
    public void DoubleModeRefusesTheSameModeAndShortSpecialCoinsWithOrWithoutTheLevel()
    {
        string save = Player.NewSave();
        // With level 9, 200 coins and only 40 magic coins: asking for the mode already active
        // shows no tip. Double shows the magic state wrong. Triple shows both states wrong. The
        // confirm button is off in both.
        Player.Save(save, null, "playerGuide=1", "level=9", "currentTotalCoins=200", "currentTotalMagicCoin=40");
        string output = Player.Run(save, Player.Start + Double + "DoubleNormal\n" + Tip + Double + "Double1\n" + Tip
            + "click Canvas_GameUI/Tips_ChangeDouble/button_ChangeDoubleNo\n" + Double + "Double2\n" + Tip);
        Assert.Contains("show: Canvas_GameUI/Tips_ChangeDouble inactive", output);
        Assert.Contains("doubleType\n  image_CoinState [Tag_Right]\n  image_MagicState [Tag_Wrong]\n  button_ChangeDoubleYes [] (button off)", output);
        Assert.Contains("tripleType\n  image_CoinState [Tag_Wrong]\n  image_MagicState [Tag_Wrong]\n  button_ChangeDoubleYes [] (button off)", output);
    }

    [Fact]
    public void ShopSellsSpecialCoinsAndItemsForCoinsSpecialCoinsAndBlueDiamonds()
    {
        string save = Player.NewSave();
        // The shared BlueDiamondCount of 5 funds the tab-3 purchase. Each purchase goes through
        // the Yes confirmation before the money panels are shown.
        string output = Player.Run(save, Player.Start + Shop + "show Canvas_Shop/obj_ShopItem2\nclick Canvas_Shop/obj_ShopItem2/button_BuyItem2\n" + Yes
            + "click Canvas_Shop/bShopTab2\nclick Canvas_Shop/obj_ShopItem1/button_BuyItem1\n" + Yes + "wait 0.1\nshow Canvas_Shop/obj_ShopItem1\nshow Canvas_Shop/obj_ShopMoney\n"
            + "click Canvas_Shop/bShopTab3\nclick Canvas_Shop/obj_ShopItem2/button_BuyItem2\n" + Yes + "show Canvas_Shop/obj_ShopMoney\n"
            + "click Canvas_Shop/button_ShopCance2\nshow Canvas_GameUI\n", "--share", "BlueDiamondCount=5");
        Assert.Contains("spr_ShopItem2 [Item_MagicCoin]\n  spr_ShopMoney2 [Item_Coin]\n  tBuyCount2 \"200\"\n  tConsumeCount2 \"x10\"", output);
        Assert.Contains("text \"Completion.\"", output);
        // Four lines after the disabled button, a countdown shows 7 or 8 hours, depending on
        // whether a second has passed since buying.
        Assert.Matches("button_BuyItem1 \\(button off\\)\n(.*\n){4}  tTimeText1 \"[78]:\\d+:\\d+\"\n  cd_black1", output);
        Assert.Contains("Image_ShopMoneyType [Item_MagicCoin]\n  text_MoneyType \"190\"", output);
        // The shared diamond count drops from 5 to 1 after the tab-3 purchase.
        Assert.Contains("Image_ShopMoneyType [Item_Gemstone_Blue]\n  text_MoneyType \"1\"", output);
        Assert.Contains("CoinNumber digits=0", output);
        Assert.Contains("Board_Btn [] (button) digits=1", output);
        Assert.Contains("MovePanel_Btn [] (button) digits=1", output);
        Assert.Equal("190", Player.Pref(save, "currentTotalMagicCoin"));
    }

    [Fact]
    public void ShopRefusesPurchasesBeyondTheMoney()
    {
        string save = Player.NewSave();
        // Buying item 3 on the first tab and item 4 on tab 3 both fail for lack of money, and each
        // shows an insufficiency tooltip.
        string output = Player.Run(save, Player.Start + Shop + "click Canvas_Shop/obj_ShopItem3/button_BuyItem3\nwait 0.1\nshow Canvas_tooltip_confirm\n"
            + "click Canvas_tooltip_confirm/tooltip_bg/btn_confirm1\nclick Canvas_Shop/bShopTab3\nclick Canvas_Shop/obj_ShopItem4/button_BuyItem4\nwait 0.1\nshow Canvas_tooltip_confirm\n");
        Assert.Contains("text \"Out of Coins\"\n    daoju\n    Coin_Insufficient [tooltipMsgs3]\n    btn_confirm1 (button)\n", output);
        Assert.Contains("text \"Out of Blue Diamonds\"\n    daoju\n    Coin_Insufficient [tooltipMsgs3]\n    btn_confirm1 (button)\n", output);
        // Coins stay at 200, so the refused purchases took nothing.
        Assert.Equal("200", Player.Pref(save, "currentTotalCoins"));
    }

    [Fact]
    public void ShopItemsBoughtWithSpecialCoinsStayLockedForEightHours()
    {
        string save = Player.NewSave();
        string tab2 = Shop + "click Canvas_Shop/bShopTab2\nwait 0.1\n";
        // Both special-coin items are bought in one run.
        Player.Run(save, Player.Start + tab2 + "click Canvas_Shop/obj_ShopItem1/button_BuyItem1\n" + Yes + "click Canvas_Shop/obj_ShopItem2/button_BuyItem2\n" + Yes);
        // A fresh run still shows both locks counting down, so the purchase times were stored.
        string later = Player.Run(save, Player.Start + tab2 + "show Canvas_Shop/obj_ShopItem1\nshow Canvas_Shop/obj_ShopItem2\n");
        Assert.Matches("tTimeText1 \"[78]:\\d+:\\d+\"\n  cd_black1\n", later);
        Assert.Matches("tTimeText2 \"[78]:\\d+:\\d+\"\n  cd_black2\n", later);
        Assert.Contains("button_BuyItem2 (button off)", later);

        int year = int.Parse(Player.Pref(save, "Item1BuyTimeYear")) - 4;   // bought four years ago (a leap day stays valid)
        // Both purchase years move back, so both eight-hour locks have expired.
        Player.Save(save, null, $"Item1BuyTimeYear={year}", $"Item2BuyTimeYear={year}");
        string after = Player.Run(save, Player.Start + tab2 + "show Canvas_Shop/obj_ShopItem1\nshow Canvas_Shop/obj_ShopItem2\n");
        Assert.Contains("button_BuyItem1 (button)", after);
        Assert.Contains("button_BuyItem2 (button)", after);
        Assert.DoesNotContain("tTimeText", after);
    }

    [Fact]
    public void CollectionCountsBoxItemsLevelsUpSellsAndItsBuffsTakeEffect()
    {
        string save = Player.NewSave();
        // The save is seeded with collection counts, one board and enough magic coins to buy the
        // item box on tab 2.
        Player.Save(save, null, "playerGuide=1", "currentTotalCoins=100", "currentTotalMagicCoin=200", "1010=2", "1011=1", "1=1", "boardCount=1");
        string row = "Canvas_Collection/nbScrollView/row3";
        // The bought Item_Box and item 1012 are dropped into FormDownCollider so the collection
        // counts them. Row 3 is levelled up, one item is sold, and a board is used before the
        // dump.
        string output = Player.Run(save, Player.Start + Shop + "click Canvas_Shop/bShopTab2\nclick Canvas_Shop/obj_ShopItem5/button_BuyItem5\n" + Yes
            + "click Canvas_Shop/button_ShopCancel\nwait 1\nenter Item_Box FormDownCollider\nwait 1\nenter 1012 FormDownCollider\n"
            + $"click Canvas_Menu/button_Collection\nwait 0.1\nshow {row}\nclick {row}/button_LevelUp\nshow Canvas_Collection/go_CollectionBuffLevelUp\n"
            + $"click Canvas_Collection/go_CollectionBuffLevelUp/button_LevelUp\nclick {row}/item0/btn_Sell\nclick Canvas_Collection/go_SellCollectionItem/button_Sell\nshow {row}\n"
            + "show Canvas_GameUI/CoinNumber\nclick Canvas_Collection/button_Close\nclick Canvas_GameUI/Packsack_BG/Board_Btn\nwait 15.5\nshow Board\n");
        Assert.Contains("text_Name \"Piggy Bank\"\n  button_LevelUp (button)\n  star0\n", output);
        Assert.Contains("text_Collection \"2/1\"", output);
        Assert.Contains("image_Collection [Item_Collection_1012]\n    text_Collection \"1/1\"", output);
        // The level-up dialog names the buff: the offline coin cap rises by 10 per star.
        Assert.Contains("text_BuffDes \"The offline coin cap rises by 10 per star.\"\n  button_LevelUp (button)", output);
        Assert.Contains("star0 [Spr_Star]\n  star1\n", output);
        // After the level-up and sale the row's count falls to 0/2, and the sale ends with 108
        // coins.
        Assert.Contains("text_Collection \"0/2\"", output);
        Assert.Contains("CoinNumber digits=108", output);
        Assert.Contains("Board {isUp}", output);

        DateTime away = DateTime.Now.AddHours(-1);
        // An hour away would pay well past the usual 200 cap, so 210 shows the cap raised by 10
        // for the new star.
        Player.Save(save, null, $"LastPlayTime='{away:yyyy,M,d,H,m,s}'");
        Assert.Contains("CoinNumber digits=210", Player.Run(save, Player.Start + "show Canvas_GameUI/CoinNumber\n"));
    }

    [Fact]
    public void CollectionLevelUpIsRefusedWhileACountIsShort()
    {
        string save = Player.NewSave();
        // Only the first two items of row 0 are seeded. One count stays short, so both level-up
        // buttons refuse and the row keeps its empty star.
        Player.Save(save, null, "1001=1", "1002=1");
        string row = "Canvas_Collection/nbScrollView/row0";
        string output = Player.Run(save, Player.Start + $"click Canvas_GameUI/button_OpenCollection\nwait 0.1\nclick {row}/button_LevelUp\n"
            + $"show Canvas_Collection/go_CollectionBuffLevelUp\nclick Canvas_Collection/go_CollectionBuffLevelUp/button_LevelUp\nshow {row}\n");
        Assert.Contains("button_LevelUp (button off)", output);
        Assert.Contains("go_CollectionBuffLevelUp/button_LevelUp not clickable", output);
        Assert.Contains("star0\n", output);
        Assert.Contains("text_Collection \"1/1\"", output);
        Assert.Contains("text_Collection \"0/1\"", output);
    }

    [Fact]
    public void MenuOpensSlotsAndTurntableOnlyFromTheirLevels()
    {
        string save = Player.NewSave();
        // Below level 2 both entries show locks, and each click only shows the tip with its
        // required level, 2 or 4.
        string low = Player.Run(save, Player.Start + Menu + "show Canvas_Menu\nclick Canvas_Menu/button_NewSlots\nshow Canvas_Menu/go_Tips\n"
            + "click Canvas_Menu/button_Turntable\nshow Canvas_Menu/go_Tips\nclick Canvas_Menu/button_Close\nshow Canvas_Menu\n");
        Assert.Contains("button_NewSlots (button)\n    SlotLock\n  button_Turntable (button)\n    SpinLock\n", low);
        Assert.Contains("text_Tips \"Open this function you need level <color=#FF0000FF>2</Color>\"", low);
        Assert.Contains("text_Tips \"Open this function you need level <color=#FF0000FF>4</color>\"", low);
        Assert.Contains("show: Canvas_Menu inactive", low);

        // Level 4 removes both locks.
        Player.Save(save, null, "level=4");
        // The turntable first refuses without a spin, then opens after one is bought on tab 2;
        // slots open at this level as well.
        string high = Player.Run(save, Player.Start + Menu + "show Canvas_Menu\nclick Canvas_Menu/button_Turntable\nshow Canvas_Menu/go_Tips\n"
            + "click Canvas_Menu/button_Shop\nwait 0.1\nclick Canvas_Shop/bShopTab2\nclick Canvas_Shop/obj_ShopItem3/button_BuyItem3\n" + Yes
            + "click Canvas_Shop/button_ShopCancel\nclick Canvas_Menu/button_Turntable\nwait 0.1\nshow Canvas_NewTurntable\nclick Canvas_Menu/button_NewSlots\nwait 0.1\nshow Canvas_NewSlots\n");
        Assert.Contains("button_NewSlots (button)\n  button_Turntable (button)\n", high);
        Assert.Contains("text_Tips \"Turntable is not enough !\"", high);
        Assert.Contains("text_Turntable \"1\"", high);
        Assert.Contains("labelMagicCosume \"10\"", high);
    }
}
