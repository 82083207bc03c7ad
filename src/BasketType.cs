/// <summary>
/// The two flower-shop basket and order sets, Made/Type1 and Made/Type2.
/// </summary>
public enum BasketType
{
    Type1,
    Type2
}
