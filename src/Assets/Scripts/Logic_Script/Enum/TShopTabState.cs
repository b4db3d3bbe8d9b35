// Shop tabs.
public enum TShopTabState
{
    /// <summary>
    /// Values start at 1, so default(TShopTabState), which is 0, names no tab.
    /// </summary>
    eShopTab_GameCoin = 1,
    eShopTab_MagicCoin = 2,
    eShopTab_Diamonds = 3,
    eShopTab_More = 4,
}
