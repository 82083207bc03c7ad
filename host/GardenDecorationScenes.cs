// The example host's garden decoration scenes, GardenDecoration1 and GardenDecoration2, and their data.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    private static void RegisterGardenDecoration()
    {
    }

    private static GardenDecorationLevel[] GardenDecorationLevels()
    {
        return new[] { new GardenDecorationLevel { indexesOfSprites = new List<int>() }, new GardenDecorationLevel { indexesOfSprites = new List<int>() } };
    }
}
