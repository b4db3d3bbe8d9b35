/// <summary>
/// Explicit values 1, 2, 3, 5 and 6 are used, and 4 is skipped. None is 0 and the default.
/// </summary>
public enum DoubleType
{
    Normal = 1,
    Double_1 = 2,
    Double_2 = 3,
    Double_3 = 5,
    Double_4 = 6,
    None = 0,
}
