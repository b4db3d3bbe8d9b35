/// <summary>
/// Outcome codes with implicit values 0 to 5. None is last (5), so the default value is
/// CoinNotEnough, not None.
/// </summary>
public enum ChangeDoubleError
{
    CoinNotEnough,
    MagicNotEnough,
    CoinMagicNotEnough,
    IsSame,
    Back,
    None,
}
