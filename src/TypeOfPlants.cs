/// <summary>
/// The phase of a gardening level: flowers first, then vegetables.
/// </summary>
public enum TypeOfPlants
{
    Flowers,
    Vegetables
}
