/// <summary>
/// Every tool of the cleaning and gardening levels. The cleaning tools' objects under Tools are
/// named after these values.
/// </summary>
public enum ToolType
{
    Rake,
    Broom,
    Clippers,
    CleaningLiquid,
    Sponge,
    Duster,
    Hand,
    Showel,
    Water,
    Seeds,
    Fertilizer,
    ReapingHook
}
