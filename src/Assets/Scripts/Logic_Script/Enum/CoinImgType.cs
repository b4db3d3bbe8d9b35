// Coin kind granted by AdManager (addMagicOrCoin type).
public enum CoinImgType
{
    MoneraCoin = 0,
}
