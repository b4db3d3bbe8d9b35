/// <summary>
/// Six resource categories with implicit values 0 to 5. ItemSprite is the default.
/// </summary>
public enum ResourceType
{
    ItemSprite,
    ChangeMode,
    Sound,
    Special,
    Effect,
    UI
}
