// The example host's memory mini-game scene, MemoryGame.
using UnityEngine;

public static partial class Scenes
{
    private static void RegisterMemoryGame()
    {
    }
}
