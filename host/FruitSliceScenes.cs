// The example host's fruit-slice mini-game scene, MiniGameFruitSlice.
using UnityEngine;

public static partial class Scenes
{
    private static void RegisterFruitSlice()
    {
    }
}
