using System.Collections.Generic;

/// <summary>
/// Data for one cleaning level: how many objects of each kind there are to clean, and the hint
/// text shown for each tool in turn. GameManager counts down its own copy.
/// </summary>
[System.Serializable]
public struct CleaningGardenLevel
{
    public int numberOfLeaves;
    public int numberOfBroomable;
    public int numberOfBranches;
    public int numberOfStains;
    public int numberOfFoams;
    public int numberOfWebs;
    public int numberOfTrash;

    public List<string> instructions;
}
