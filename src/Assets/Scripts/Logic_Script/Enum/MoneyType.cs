// Money kinds of CalculateTotalCoin.addMagicOrCoin.
public enum MoneyType
{
    Coin = 0,
    MagicCoin = 1,
}
