/// <summary>
/// Item kinds with implicit values 0 to 4. Coin is the default, since None comes last with 4.
/// </summary>
public enum ItemType
{
    Coin,
    MagicCoin,
    Tool,
    Props,
    None,
}
