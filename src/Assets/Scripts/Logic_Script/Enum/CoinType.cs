/// <summary>
/// Two currency kinds with implicit values: Coin is 0 and MagicCoin is 1, which is the default.
/// </summary>
public enum CoinType
{

    Coin,
    MagicCoin,
}
