/*
 * Drives the game through Player.Run with newline-separated scripts of click, wait, enter and show
 * steps. It then checks the returned text and the values the run stored, read back through
 * Player.Pref and Player.Shared. Each test builds its own save first, and the stored values it
 * asserts are read from that save. Seeds passed as --seed fix which wheel or slot outcome a run
 * gets, so each expected reward holds only for its seed.
 */
using System.Linq;
using Xunit;

public class WheelTests
{
    /// <summary>
    /// Both steps end in a newline, so they can be placed anywhere in a script built by
    /// concatenation.
    /// </summary>
    const string Slots = "click Canvas_GameUI/btn_newslots\n";
    const string Spin = "click Canvas_NewSlots/button_Spin\n";

    [Fact]
    public void PebblesAtTheFrontQueueThePebbleWheel_StartSpinsToNoPrizeOrAPrize_TheViewClosesAndFreesTheQueue()
    {
        string save = Player.Saved("Pebble_2 Pebble_3");
        // Reused for both spins, so each one is clicked, waited out and its message read the same
        // way.
        string start = "wait 1\nclick Canvas_Turntable/btn_start\nwait 8\nshow Canvas_Turntable/show_msg\n";
        string o = Player.Run(save, Player.Start + "enter Pebble_2 FormDownCollider\n" + start + "wait 2\nshow Canvas_Turntable\n"
            + "enter Pebble_3 FormDownCollider\nwait 1\nshow Canvas_Turntable/turntable\n" + start + "wait 5\nshow Canvas_GameUI/Packsack_BG\n");
        Assert.Contains("show_msg \"Thank you\"\nshow: Canvas_Turntable inactive", o); // needle1: no prize (seed 1)
        Assert.Contains("pan [panSprites3]", o);
        Assert.Contains("show_msg \"1 Wall\"", o); // needle3: the Wall award
        Assert.Contains("Board_Btn [] (button) digits=1", o);
        // Only the second spin awards the Wall, so boardCount ends at 1 rather than 2.
        Assert.Equal("1", Player.Pref(save, "boardCount"));
    }

    [Fact]
    public void TurntableNeedsASpin_Pebble1GivesOne_RollShowsTheRewardAndClosingItGrantsIt()
    {
        string save = Player.Saved("Exp_02", "level=6", "currentExperience=205"); // the level 6 reward drops a Pebble_1
        string o = Player.Run(save, Player.Start + "click Canvas_GameUI/button_Turntable\nshow Canvas_GameUI/go_Tips\n"
            + "enter Exp_02 FormDownCollider\nwait 3\nenter Pebble_1 FormDownCollider\nclick Canvas_GameUI/button_Turntable\n"
            + "show Canvas_NewTurntable/text_Turntable\nclick Canvas_NewTurntable/button_Roll\nwait 7\nshow Canvas_NewTurntable/go_Reward\n"
            + "click Canvas_NewTurntable/go_Reward/button_CloseReward\nclick Canvas_NewTurntable/button_Roll\nshow Canvas_NewTurntable\n"
            + "click Canvas_NewTurntable/button_Close\nshow Canvas_NewTurntable\n");
        // Clicking the turntable button before any Pebble_1 has been collected shows this tip
        // instead of a spin count.
        Assert.Contains("text_Tips \"Turntable is not enough !\"", o);
        Assert.Contains("text_Turntable \"1\"", o);
        Assert.Contains("image_Reward [Item_Coin_1]\n  text_RewardName \"Coin1   20\"", o);
        // The order matters: the 20-coin reward is granted when the popup closes, the count falls
        // to 0, and the second Roll shows the tip again.
        Assert.Matches("(?s)text_Coin \"220\".*text_Turntable \"0\".*go_Tips\n", o);
        Assert.Contains("Canvas_NewTurntable inactive", o);
        Assert.Equal("220", Player.Pref(save, "currentTotalCoins"));
        Assert.Equal("0", Player.Pref(save, "turntableCount"));
    }

    [Fact]
    public void SlotSpinCostsTenSpecialCoins_TheColumnsStop_TheRewardPopupGrantsCoins()
    {
        string save = Player.NewSave();
        string o = Player.Run(save, Player.Start + Slots + Spin + "show Canvas_NewSlots/nowMagicNum\nwait 5\nshow Canvas_NewSlots\n"
            + "click Canvas_NewSlots/rewardPopup/button_Reward\nclick Canvas_NewSlots/button_Close\nshow Canvas_NewSlots\nshow Canvas_GameUI/CoinNumber\n",
            "--seed", "67");
        // A new save holds 200 special coins, and one spin at bet 1 costs 10, leaving 200 - 10 =
        // 190.
        Assert.Contains("nowMagicNum \"190\"", o);
        Assert.Contains("the results is CCC", o);
        // The x50 coin reward lifts the coin count to 250 in the view, in the game UI and in the
        // saved pref.
        Assert.Contains("frame0\n  frame1\n  frame2\n  nowCoinNum \"250\"", o);
        Assert.Contains("itemType [0]\n    textNum \"x50\"\n    textLabel \"Get[Coin]\"", o);
        Assert.Contains("show: Canvas_NewSlots inactive\nCoinNumber digits=250", o);
        Assert.Equal("250", Player.Pref(save, "currentTotalCoins"));
        Assert.Equal("190", Player.Pref(save, "currentTotalMagicCoin"));
    }

    [Fact]
    public void BetRisesOnlyToTheLevelsLimitAndFallsToOne_ASpinNeedsTenTimesTheBetInSpecialCoins()
    {
        string save = Player.Saved(null, "playerGuide=1", "level=3", "currentTotalMagicCoin=15");
        string o = Player.Run(save, Player.Start + Slots + "click Canvas_NewSlots/button_AddBet\nclick Canvas_NewSlots/button_AddBet\n"
            + "show Canvas_NewSlots/LevelWarning\nshow Canvas_NewSlots/labelMagicCosume\n" + Spin + "show Canvas_NewSlots/UINotEngoughMaigcCoins\n"
            + "click Canvas_NewSlots/UINotEngoughMaigcCoins/button_Close\nclick Canvas_NewSlots/button_SubBet\nclick Canvas_NewSlots/button_SubBet\n"
            + "show Canvas_NewSlots/labelMulitiplier\n" + Spin + "show Canvas_NewSlots/nowMagicNum\nshow Canvas_NewSlots/UINotEngoughMaigcCoins\n");
        Assert.Contains("LevelWarningText \"Your level require 4\"", o); // bet 2 needs level 3, bet 3 level 4
        // The refused raise leaves the bet at 2, so the spin needs 20, and 15 is not enough, which
        // opens the popup.
        Assert.Contains("labelMagicCosume \"20\"\nUINotEngoughMaigcCoins\n", o);
        // Two SubBet clicks from 2 stop at 1, not 0.
        Assert.Contains("labelMulitiplier \"1\"", o);
        // At bet 1 the spin costs 10, so 15 - 10 = 5 remain and the popup stays closed.
        Assert.Contains("nowMagicNum \"5\"\nshow: Canvas_NewSlots/UINotEngoughMaigcCoins inactive", o);
    }

    [Fact]
    public void SlotRewardRowsGiveSpecialCoinsOrDiamondsKeptInTheSharedValues()
    {
        // Appends the seed after any extra options, so a caller can preset shared values with
        // --share before the run.
        string Reward(string save, string seed, params string[] options) => Player.Run(save, Player.Start + Slots + Spin
            + "wait 5\nshow Canvas_NewSlots/rewardPopup\nshow Canvas_NewSlots/nowMagicNum\n", options.Concat(new[] { "--seed", seed }).ToArray());

        string magic = Player.NewSave();
        // The x10 special-coin reward pays back the 10 the spin cost, so the count stays at 200.
        Assert.Contains("itemType [1]\n  textNum \"x10\"\n  textLabel \"Get[MagicCoin]\"\n  button_Reward (button)\nnowMagicNum \"200\"", Reward(magic, "23"));
        Assert.Equal("200", Player.Pref(magic, "currentTotalMagicCoin"));

        string blue = Player.NewSave(), green = Player.NewSave(), red = Player.NewSave();
        Assert.Contains("itemType [2]\n  textNum \"x1\"\n  textLabel \"\"", Reward(blue, "277")); // BBB
        // The shared value starts at 4, so one green diamond makes it 5.
        Assert.Contains("itemType [3]", Reward(green, "159", "--share", "GreenDiamondCount=4")); // AAx
        Assert.Contains("itemType [4]", Reward(red, "42")); // AAA before AAx
        // Diamond rewards are checked in the shared values, one tab-separated name, type and value
        // line each.
        Assert.Contains("BlueDiamondCount\tint\t1", Player.Shared(blue));
        Assert.Contains("GreenDiamondCount\tint\t5", Player.Shared(green));
        Assert.Contains("RedDiamondCount\tint\t1", Player.Shared(red));
    }
}
