/// <summary>
/// The kind of level; GameManager picks the loader by it.
/// </summary>
public enum LevelType
{
    MemoryGame,
    CleaningGarden,
    GardenDecoration,
    GardeningFlowers,
    FlowerShop
}
