using System.Collections.Generic;

/// <summary>
/// Data for one decoration level: whether it was decorated, and the image index chosen for each
/// ChangeButtons child.
/// </summary>
[System.Serializable]
public struct GardenDecorationLevel
{
    public bool decorated;
    public List<int> indexesOfSprites;
}
