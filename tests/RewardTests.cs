/*
 * Exercises quests, achievements, online and offline rewards, push gifts, daily login, settings,
 * interstitials and the debug panel by driving the game through command scripts. Each test creates
 * a save with Player.NewSave, prefixes its script with Player.Start, runs it through Player.Run
 * and asserts on the returned text dump. Player.Pref then reads stored values back. Player.Save
 * rewrites values between runs to fake time spent away. The same save is reused across runs within
 * a test, so later runs depend on what earlier runs stored.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class RewardTests
{
    /// <summary>
    /// Builds n copies of an enter command, so Enter("Coin_1", 10) feeds ten coins into
    /// FormDownCollider and moves coin quests forward by ten.
    /// </summary>
    static string Enter(string name, int n) => Player.Repeat($"enter {name} FormDownCollider\n", n);

    /// <summary>
    /// Parses capture group 1 of every match in output order, so a value shown twice gives before
    /// and after readings at indexes 0 and 1.
    /// </summary>
    static int[] Numbers(string output, string pattern) =>
        Regex.Matches(output, pattern).Select(m => int.Parse(m.Groups[1].Value)).ToArray();

    /// <summary>
    /// Gives each calendar day a distinct, increasing number: day D of year Y becomes 370Y+D.
    /// Because 370 exceeds any day count, day 366 of Y (370Y+366) still sorts below day 1 of Y+1
    /// (370Y+371). Today - 4 therefore marks a visit four days back within the year.
    /// </summary>
    static int Today => DateTime.Now.Year * 370 + DateTime.Now.DayOfYear;

    /// <summary>
    /// Opens the quest panel and dumps it, so its title and progress text appear in the output.
    /// </summary>
    const string Quest = "click Canvas_GameUI/button_Quest\nshow Canvas_Quest\n";
    /// <summary>
    /// Opens the panel and claims the current quest; the one-second wait lets the reward land
    /// before the next command.
    /// </summary>
    const string Claim = "click Canvas_GameUI/button_Quest\nclick Canvas_Quest/button_GetReward\nwait 1\n";

    [Fact]
    public void QuestCountsCoinsAtTheFrontAndClaimGivesTheRewardAndTheNextQuest()
    {
        string save = Player.NewSave();
        // Progress is read before any coins, after ten coins and after the claim, with CoinNumber
        // shown on either side of the claim.
        string o = Player.Run(save, Player.Start + Quest + "click Canvas_Quest/button_Close\n" + Enter("Coin_1", 10)
            + "show Canvas_GameUI/button_Quest\nshow Canvas_GameUI/CoinNumber\n" + Quest
            + "click Canvas_Quest/button_GetReward\nshow Canvas_GameUI/CoinNumber\n" + Quest);
        Assert.Contains("text_Title \"Push 10 coins\"", o);
        Assert.Contains("Text \"0/10\"", o);
        // Once the target is met, the quest button gains a finishQuest child; no other children
        // sit between them.
        Assert.Contains("button_Quest [] (button)\n  finishQuest\n", o);
        Assert.Contains("Text \"10/10\"", o);
        int[] coins = Numbers(o, @"CoinNumber digits=(\d+)");
        // The second CoinNumber reading minus the first is the claim's payout of 50.
        Assert.Equal(50, coins[1] - coins[0]);
        Assert.Contains("text_Title \"Coins for a wheel\"", o);
        Assert.Equal("1002", Player.Pref(save, "questId"));
    }

    [Fact]
    public void QuestClaimedTooEarlyIsNotOfferedAndTheCountIsKept()
    {
        string save = Player.NewSave();
        // Nine coins leave the first quest one short, so the claim click is refused.
        string first = Player.Run(save, Player.Start + Enter("Coin_1", 9) + Quest + "click Canvas_Quest/button_GetReward\n");
        Assert.Contains("Text \"9/10\"", first);
        Assert.Contains("click: Canvas_Quest/button_GetReward not clickable", first);
        Assert.DoesNotContain("button_GetReward (button)", first);
        // A second run on the same save starts at 9/10, showing the count was stored; one more
        // coin reaches 10/10 and the claim button appears.
        string second = Player.Run(save, Player.Start + Quest + "click Canvas_Quest/button_Close\n" + Enter("Coin_1", 1) + Quest);
        Assert.Contains("Text \"9/10\"", second);
        Assert.Contains("Text \"10/10\"", second);
        Assert.Contains("button_GetReward (button)", second);
    }

    [Fact]
    public void AfterTheLastQuestAllDoneShowsAndStays()
    {
        string save = Player.NewSave();
        // Five Claim steps clear every quest in turn. Inputs between the claims meet each quest's
        // target, e.g. a pebble, a slot and five coins before the third claim.
        string o = Player.Run(save, Player.Start + Enter("Coin_1", 10) + Claim + Enter("Coin_1", 5) + Claim
            + Enter("Pebble_1", 1) + Enter("Item_Slot", 1) + Enter("Coin_1", 5) + Claim + Enter("Cake_5", 1) + Enter("Coin_1", 10) + Claim
            + Enter("Coin_1", 10) + Claim + "show Canvas_GameUI/Packsack_BG\n" + Quest);
        // Two boards and two move panels are in the pack after all quest rewards.
        Assert.Contains("Board_Btn [] (button) digits=2", o);
        Assert.Contains("MovePanel_Btn [] (button) digits=2", o);
        Assert.Contains("Canvas_Quest\n  cleanAllQuest\n  button_Close (button)\n", o);
        // questId -1 marks that no quest remains.
        Assert.Equal("-1", Player.Pref(save, "questId"));
        // A fresh run after all quests shows the same finished panel, and feeding another coin
        // must not raise an error.
        string again = Player.Run(save, Player.Start + Enter("Coin_1", 1) + Quest);
        Assert.Contains("Canvas_Quest\n  cleanAllQuest\n  button_Close (button)\n", again);
        Assert.DoesNotContain("error", again);
    }

    [Fact]
    public void AchievementProgressComesFromSharedValuesAndTheInstalledGamePays()
    {
        string save = Player.NewSave();
        // The extra arguments share CoinSlot01_Coins=150 with the game, and the first
        // achievement's count comes from that value. The unrelated package message comes first, so
        // only the matching package triggers the payout.
        string o = Player.Run(save, Player.Start + "click Canvas_GameUI/button_Achievement\nclick Canvas_Achievement/button_Close\n"
            + "click Canvas_GameUI/button_Achievement\nshow Canvas_Achievement\nclick Canvas_Achievement/button_GetReward\nwait 0.5\n"
            + "show Canvas_GameUI/MagicCoinNumber\nclick Canvas_GameUI/button_Achievement\nshow Canvas_Achievement\nclick Canvas_Achievement/button_Open\n"
            + "send AdManager OnReceiveAddedPackage package:com.other\nsend AdManager OnReceiveAddedPackage package:com.ZM.CoinSlot02\n"
            + "show Canvas_RewardTips\nshow Canvas_GameUI/CoinNumber\n", "--share", "CoinSlot01_Coins=150");
        Assert.Contains("achievementNumText \"100/100\"", o); // still there at the second opening
        // Claiming the achievement lifts MagicCoinNumber from 200 to 220.
        Assert.Contains("MagicCoinNumber digits=220", o);
        Assert.Contains("text_Title \"Slot player\"", o);
        // The next achievement starts at 0/10, so its claim button is off.
        Assert.Contains("achievementNumText \"0/10\"", o);
        Assert.Contains("button_GetReward (button off)", o);
        Assert.Contains("device: OpenGooglePlay com.ZM.CoinSlot02", o);
        Assert.Contains("text_Tips \"Coin_1 x 100\"", o);
        // The installed-game reward of Coin_1 x 100 raises coins from 200 to 300.
        Assert.Contains("CoinNumber digits=300", o);
        // The package that paid is stored, so the same install is recorded.
        Assert.Equal("com.ZM.CoinSlot02", Player.Pref(save, "HaveMoreGame"));
    }

    /// <summary>
    /// Clicks the online reward button; before the countdown ends this opens the help panel instead
    /// of paying.
    /// </summary>
    const string Online = "click Canvas_GameUI/OnlineReward/button_OnlienReward\n";

    [Fact]
    public void OnlineRewardCountsDownThenGrantsTheNextRewardAndHelpShowsBefore()
    {
        string save = Player.NewSave();
        // The first click comes before the 20-second countdown ends and shows help. After waiting
        // 20 seconds the click grants the reward. A third click then shows help again, now with a
        // get1 child.
        string o = Player.Run(save, Player.Start + "show Canvas_GameUI/OnlineReward\n" + Online + "show Canvas_OnlineRewardsHelp\n"
            + "click Canvas_OnlineRewardsHelp/button_Close\nwait 20\nshow Canvas_GameUI/OnlineReward\n" + Online
            + "show Canvas_OnlineRewards\nshow Canvas_GameUI/Packsack_BG/MovePanel_Btn\nclick Canvas_OnlineRewards/button_Close\n"
            + Online + "show Canvas_OnlineRewardsHelp\n");
        // Right after start the first level's countdown reads under 20 seconds, e.g. 00:19.
        Assert.Matches("text_OnlienTime \"00:1\\d\"", o);
        Assert.Contains("Canvas_OnlineRewardsHelp\n  button_Close (button)\n", o);
        Assert.Contains("button_OnlienReward [Button_OnlineReward] (button)", o);
        Assert.Contains("text_RewardNum \"Get [Push]  x 2\"", o);
        // The Push x2 reward raises the move panel count to 2.
        Assert.Contains("MovePanel_Btn [] (button) digits=2", o);
        Assert.Contains("Canvas_OnlineRewardsHelp\n  get1\n  button_Close (button)\n", o);
        Assert.Equal("1", Player.Pref(save, "LastGetRewardType"));
        // The claim date is stored as year,month,day without zero padding, and the reward level as
        // 1.
        Assert.Equal($"{DateTime.Now.Year},{DateTime.Now.Month},{DateTime.Now.Day}", Player.Pref(save, "LastGetRewardTime"));
    }

    [Fact]
    public void OnlineRewardLevelGoesOnTheSameDayAndStartsAgainAfterAnOldDate()
    {
        string save = Player.NewSave();
        // First run claims level 1 after 20 seconds.
        Player.Run(save, Player.Start + "wait 20\n" + Online);
        // On the same day the next level counts from under 40 seconds and pays Wall x2, so the
        // level carries over.
        string sameDay = Player.Run(save, Player.Start + "show Canvas_GameUI/OnlineReward\nwait 40\n" + Online + "show Canvas_OnlineRewards/text_RewardNum\n");
        Assert.Matches("text_OnlienTime \"00:3\\d\"", sameDay);
        Assert.Contains("text_RewardNum \"Get [Wall]  x 2\"", sameDay);
        Assert.Equal("2", Player.Pref(save, "LastGetRewardType"));
        // Moving the stored claim date to an old day makes the next run start again at level 1, 20
        // seconds and Push x2.
        Player.Save(save, null, "LastGetRewardTime='2020,1,1'");
        string later = Player.Run(save, Player.Start + "show Canvas_GameUI/OnlineReward\nwait 20\n" + Online + "show Canvas_OnlineRewards/text_RewardNum\n");
        Assert.Matches("text_OnlienTime \"00:1\\d\"", later);
        Assert.Contains("text_RewardNum \"Get [Push]  x 2\"", later);
        Assert.Equal("1", Player.Pref(save, "LastGetRewardType"));
    }

    /// <summary>
    /// Eight taps at x=540, each dropping one coin, bring a 200-coin start down to 192.
    /// </summary>
    static readonly string Drop8 = Player.Repeat("tap 540\n", 8);

    [Fact]
    public void BelowTwoHundredACoinComesEveryTwentySecondsAndTimeAwayPays()
    {
        string save = Player.NewSave();
        // One second after the drops the refill timer reads Next In:1x; after 19 more seconds, 20
        // in all, one coin comes back.
        string o = Player.Run(save, Player.Start + Drop8 + "wait 1\nshow Canvas_GameUI/text_OnlienTime_RecoverCoin\nshow Canvas_GameUI/CoinNumber\n"
            + "wait 19\nshow Canvas_GameUI/CoinNumber\n");
        Assert.Matches("text_OnlienTime_RecoverCoin \"Next In:1\\d\"", o);
        Assert.Contains("CoinNumber digits=192", o);
        Assert.Contains("CoinNumber digits=193", o);
        // Setting LastPlayTime 75 seconds back pays whole 20-second steps on the next start: 75/20
        // rounds down to 3, so 193 becomes 196.
        Player.Save(save, null, $"LastPlayTime='{DateTime.Now.AddSeconds(-75):yyyy,M,d,H,m,s}'");
        Assert.Contains("CoinNumber digits=196", Player.Run(save, Player.Start + "show Canvas_GameUI/CoinNumber\n"));
    }

    [Fact]
    public void OfflineCoinsStopAtTheCapAndNoneComeAtTheCap()
    {
        string save = Player.NewSave();
        Player.Run(save, Player.Start + Drop8);
        // A day away would pay far more than 8 coins, but the refill stops at 200. A second start
        // at the cap adds nothing.
        Player.Save(save, null, $"LastPlayTime='{DateTime.Now.AddDays(-1):yyyy,M,d,H,m,s}'");
        Assert.Contains("CoinNumber digits=200", Player.Run(save, Player.Start + "show Canvas_GameUI/CoinNumber\n"));
        Assert.Contains("CoinNumber digits=200", Player.Run(save, Player.Start + "show Canvas_GameUI/CoinNumber\n"));
    }

    [Fact]
    public void PushGiftShowsTheGiftForTheDaysAwayOrAllGiftsAndOpeningGrantsIt()
    {
        string save = Player.NewSave();
        // The PushGiftAll launch lists every gift, up to gift5 with a prize box. Opening it lands
        // coins at 400 and magic coins at 220, gives a second board and puts an Item_Box in the
        // scene. Closing then hides the panel.
        string all = Player.Run(save, Player.Start + "show Canvas_PushGift\nclick Canvas_PushGift/button_GiftBoxOpen\nwait 1\n"
            + "click Canvas_PushGift/button_GiftBoxClose\nshow Canvas_PushGift\nshow Canvas_GameUI\nshow\n", "--launch", "PushGiftAll");
        Assert.Contains("  gift5\n    icon [Item_PrizeBox]\n    num \"x1\"\n", all);
        Assert.Contains("device: LogEvent Gift Push All gifts 0", all);
        Assert.Contains("show: Canvas_PushGift inactive", all);
        Assert.Contains("CoinNumber digits=400", all);
        Assert.Contains("MagicCoinNumber digits=220", all);
        Assert.Contains("Board_Btn [] (button) digits=2", all);
        Assert.Contains("\nItem_Box\n", all);
        // With the last visit four days back, a PushGift launch lists the coin, push and cake
        // gifts. Opening it adds the 100 coins, so 400 becomes 500.
        Player.Save(save, null, $"rewarddays='{Today - 4}'");
        string away = Player.Run(save, Player.Start + "show Canvas_PushGift\nclick Canvas_PushGift/button_GiftBoxOpen\nwait 1\nshow Canvas_PushGift\nshow Canvas_GameUI/CoinNumber\n", "--launch", "PushGift");
        Assert.Contains("gift0\n    icon [Item_Coin]\n    num \"x100\"\n  gift1\n    icon [Item_Push]\n    num \"x1\"\n  gift2\n    icon [Cake_1]\n", away);
        Assert.Contains("Canvas_PushGift {OpenBox}", away);
        Assert.Contains("CoinNumber digits=500", away);
    }

    [Fact]
    public void PushGiftWithNoDaysAwayClosesAndTheGameGoesOn()
    {
        string save = Player.NewSave();
        // The save is new, so no day has passed; the gift panel is inactive and a tap still drops
        // a coin (200 to 199).
        string o = Player.Run(save, Player.Start + "show Canvas_PushGift\ntap 540\nshow Canvas_GameUI/CoinNumber\n", "--launch", "PushGift");
        Assert.Contains("show: Canvas_PushGift inactive", o);
        Assert.Contains("CoinNumber digits=199", o);
        Assert.Contains("show: Canvas_PushGift inactive", Player.Run(save, Player.Start + "show Canvas_PushGift\n", "--launch", "PushGift"));
    }

    [Fact]
    public void DailyLoginIsRecordedAndItsRewardShowsOnTheFirstLoginOfADay()
    {
        string save = Player.NewSave();
        string first = Player.Run(save, Player.Start + "show Canvas_GameUI/DayLoginReward\n");
        // The first run reports one login day and shows the daily reward.
        Assert.Contains("SetUserProperty LoginDayCount 1", first);
        Assert.DoesNotContain("DayLoginReward inactive", first);
        Assert.Equal(Today.ToString(), Player.Pref(save, "rewarddays"));
        // A second run the same day hides the reward because Today is already stored.
        Assert.Contains("show: Canvas_GameUI/DayLoginReward inactive", Player.Run(save, Player.Start + "show Canvas_GameUI/DayLoginReward\n"));
        // With the last login two days back, the next run counts a second day and appends Today
        // after a comma.
        Player.Save(save, null, $"rewarddays='{Today - 2}'");
        string later = Player.Run(save, Player.Start + "show Canvas_GameUI/DayLoginReward\n");
        Assert.Contains("SetUserProperty LoginDayCount 2", later);
        Assert.DoesNotContain("DayLoginReward inactive", later);
        Assert.Equal($"{Today - 2},{Today}", Player.Pref(save, "rewarddays"));
    }

    [Fact]
    public void SettingsAreSavedHelpPagesMoveAndTheQuitDialogPausesResumesAndQuits()
    {
        string save = Player.NewSave();
        const string time = "show Canvas_GameUI/OnlineReward/button_OnlienReward\n";
        // Sound and shake are toggled and the help pages are swiped. The online timer is read
        // while the quit dialog is open and again two seconds later. After "no" it is read once
        // more, and "yes" quits before the last show.
        string o = Player.Run(save, Player.Start + "click Canvas_GameUI/Setting_Btn\nclick Canvas_GameUI/Setting_bg/Sound_Btn\n"
            + "click Canvas_GameUI/Setting_bg/Shake_Btn\nshow Canvas_GameUI/Setting_bg\nclick Canvas_GameUI/Setting_bg/Help_Btn\nshow Canvas_Help/bar\nswipe 800 200\nwait 1\n"
            + "show Canvas_Help/bar\nclick Canvas_Help/cancle_Btn\nshow Canvas_Help\nclick Canvas_GameUI/Quit_Btn\n" + time + "wait 2\n" + time
            + "click Canvas_message_tooltip/tooltip_bg/no_btn\nwait 2\n" + time + "click Canvas_GameUI/Quit_Btn\n"
            + "click Canvas_message_tooltip/tooltip_bg/yes_btn\nshow Canvas_GameUI/CoinNumber\n");
        // Both toggled buttons show their alternate sprites, and the settings panel carries
        // isOpen.
        Assert.Contains("Setting_bg {isOpen}\n  Sound_Btn [soundSprites1] (button)\n  Shake_Btn [soundSprites3] (button)\n", o);
        Assert.Contains("bar\n  0\n", o);
        Assert.Contains("bar\n  1\n", o);
        Assert.Contains("show: Canvas_Help inactive", o);
        int[] t = Numbers(o, "text_OnlienTime \"00:(\\d\\d)\"");
        // Equal readings two seconds apart show the countdown is paused while the quit dialog is
        // open.
        Assert.Equal(t[0], t[1]);
        // After "no" the countdown moves again, so the third reading is lower.
        Assert.True(t[2] < t[1]);
        // No CoinNumber appears because the final show comes after quitting.
        Assert.DoesNotContain("CoinNumber", o);
        Assert.Equal("1", Player.Pref(save, "sound"));
        Assert.Equal("1", Player.Pref(save, "shake"));
        // A new run shows the same sprites, so the toggled settings were read back from the save.
        string again = Player.Run(save, Player.Start + "show Canvas_GameUI/Setting_bg\n");
        Assert.Contains("Setting_bg\n  Sound_Btn [soundSprites1] (button)\n  Shake_Btn [soundSprites3] (button)\n", again);
    }

    [Fact]
    public void AnInterstitialIsFollowedByAThankYouButtonThatGivesCoins()
    {
        string save = Player.NewSave();
        // Declining the quit dialog shows two interstitials, then the magic and plain thank-you
        // buttons are clicked in turn.
        string o = Player.Run(save, Player.Start + "click Canvas_GameUI/Quit_Btn\nclick Canvas_message_tooltip/tooltip_bg/no_btn\n"
            + "click Canvas_GameUI/gameObjectThankYouRewardMagicButton(Clone)\nshow Canvas_GameUI/MagicCoinNumber\n"
            + "click Canvas_GameUI/gameObjectThankYouRewardButton(Clone)\nshow Canvas_GameUI\n");
        Assert.Contains("device: showGameAd0\ndevice: showGameAd1\n", o);
        // The magic button adds 1 to 3 to 200, and the plain one adds 1 to 5 coins; each gain also
        // appears as a CoinHint.
        Assert.Matches("MagicCoinNumber digits=20[1-3]", o);
        Assert.Matches("CoinNumber digits=20[1-5]", o);
        Assert.Matches("CoinHint\\(Clone\\) \\[Item_MagicCoin\\]\n    text \"\\+[1-3]\"\n  CoinHint\\(Clone\\) \\[\\]\n    text \"\\+[1-5]\"", o);
        // Only the last Canvas_GameUI dump is searched, so the buttons must be gone once clicked.
        Assert.DoesNotContain("ThankYou", o.Substring(o.LastIndexOf("Canvas_GameUI\n")));
    }

    [Fact]
    public void TwoFingersOpenTheGmPanelOnlyInADebugBuild()
    {
        // With --debug, a two-finger tap opens the GM panel; its create buttons add a slot, giving
        // two in the scene, and one move panel.
        string o = Player.Run(Player.NewSave(), Player.Start + "tap 540 2\nshow Canvas_GM/item5\nclick Canvas_GM/item5/button_Create\n"
            + "click Canvas_GM/item3/button_Create\nwait 1\nclick Canvas_GM/button_Close\nshow Canvas_GM\nshow\n", "--debug");
        Assert.Contains("Label \"Add Slot\"", o);
        Assert.Contains("show: Canvas_GM inactive", o);
        Assert.Contains("MovePanel_Btn [] (button) digits=1", o);
        Assert.Contains("\nItem_Slot x2\n", o);
        // Without --debug the same tap leaves no GM canvas at all.
        Assert.Contains("show: Canvas_GM not found", Player.Run(Player.NewSave(), Player.Start + "tap 540 2\nshow Canvas_GM\n"));
    }
}
