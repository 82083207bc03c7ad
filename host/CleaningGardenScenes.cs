// The example host's cleaning garden scenes, CleaningGarden1 and CleaningGarden2, and their data.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    private static void RegisterCleaningGarden()
    {
    }

    private static CleaningGardenLevel[] CleaningGardenLevels()
    {
        return new[] { new CleaningGardenLevel { instructions = new List<string>() }, new CleaningGardenLevel { instructions = new List<string>() } };
    }
}
