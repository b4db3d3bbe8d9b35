/// <summary>
/// Buff kinds numbered 1 to 4. None is explicitly 0, so it is also the default value.
/// </summary>
public enum CollectionBuffType
{
    BoardTime = 1,
    BackCoin = 2,
    ManyCoin = 3,
    OffLineMaxCoin = 4,
    None = 0,
}
