/*
 * Checks the first launch from the loading screen to the board, and that the starting coins are
 * granted only once. The first run shows the loading bar partway filled, then the start button,
 * then the starting coins, board contents and scene items. A second run on the same save must show
 * the same 200 coins and 200 magic coins, not a second grant.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void StartShowsLoadingThenTheBoardAndGrantsCoinsOnce()
    {
        string save = Player.NewSave();
        string first = Player.Run(save, "wait 0.5\nshow Canvas_Loading\nwait 2.5\nshow Canvas_Loading\nclick Canvas_Loading/start_Btn\nwait 1\nshow Canvas_GameUI\nshow Canvas_BG\nshow\n");
        // Half a second in, the loading bar shows a fraction between 0 and 1 with two decimals.
        Assert.Matches(@"amount \[\] fill=0\.\d\d", first);
        Assert.Contains("start_Btn [] (button)", first);
        Assert.Contains("CoinNumber digits=200", first);
        Assert.Contains("MagicCoinNumber digits=200", first);
        Assert.Contains("createCD_BG digits=8", first);
        // The first start puts 42 coins on the board, plus a cake and a slot.
        Assert.Contains("Coin_1 x42", first);
        Assert.Matches(@"\nCake_\d\n", first);
        Assert.Contains("\nItem_Slot\n", first);

        string second = Player.Run(save, Player.Start + "show Canvas_GameUI\n");
        Assert.Contains("CoinNumber digits=200", second);
        Assert.Contains("MagicCoinNumber digits=200", second);
    }
}
