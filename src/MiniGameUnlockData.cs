/// <summary>
/// Points the fruit-slice mini-game needs to unlock its level.
/// </summary>
[System.Serializable]
public struct MiniGameUnlockData
{
    public int pointsToScore;
}
