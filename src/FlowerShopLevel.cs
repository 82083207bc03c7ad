/// <summary>
/// Data for one flower-shop level: its countdown in seconds.
/// </summary>
[System.Serializable]
public struct FlowerShopLevel
{
    public int time;
}
