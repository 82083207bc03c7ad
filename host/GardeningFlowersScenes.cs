// The example host's gardening scene, GardeningFlowers, and its data for levels 1 and 2.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    private static void RegisterGardeningFlowers()
    {
    }

    private static GardeningFlowersLevel[] GardeningFlowersLevels()
    {
        return new GardeningFlowersLevel[2];
    }

    private static int[] GardeningFlowersTimes()
    {
        return new[] { 120, 120 };
    }
}
