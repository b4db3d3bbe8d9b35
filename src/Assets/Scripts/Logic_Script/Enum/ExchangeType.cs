// Functions unlocked by level, for Canvas_GameUI.ChangeFunctionButtonState.
public static class ExchangeType
{
    public const int Wall = 0;
    public const int Push = 1;
}
