/// <summary>
/// Four slot symbol kinds numbered 0 to 3 in declared order. Wild is the default.
/// </summary>
public enum SlotItemType
{
    Wild, Scatter, Normal, Bonus 
}
