// The example host's flower shop scene, FlowerShop, and its data for levels 1 and 2.
using UnityEngine;

public static partial class Scenes
{
    private static void RegisterFlowerShop()
    {
    }

    private static FlowerShopLevel[] FlowerShopLevels()
    {
        return new[] { new FlowerShopLevel { time = 120 }, new FlowerShopLevel { time = 120 } };
    }
}
