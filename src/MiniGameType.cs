/// <summary>
/// The mini-game that StartMiniGame starts next.
/// </summary>
public enum MiniGameType
{
    Memory,
    FruitSlice
}
