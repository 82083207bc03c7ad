// The example host's fruit-slice mini-game scene, MiniGameFruitSlice.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    private static void RegisterFruitSlice()
    {
        Engine.RegisterScene("MiniGameFruitSlice", FruitSlice);
    }

    /// <summary>
    /// The spawner in the middle of the 1080 x 1920 screen, the slicer, a 30 s stopwatch and the Canvas.
    /// </summary>
    private static void FruitSlice()
    {
        GameObject canvas = Canvas();
        GameObject spawnerObject = new GameObject("FruitSpawner");
        spawnerObject.transform.position = new Vector3(540, 960, 0);
        FruitSpawner spawner = Add<FruitSpawner>(spawnerObject);
        spawner.fruits = new[] { "Apple", "Orange", "Pear", "Watermelon" }.Select(Art).ToArray();
        spawner.areaSize = new Vector2(900, 1600);
        spawner.interval = 1f;
        spawner.lifetime = 3f;

        SpriteSlicer2DDemoManager slicer = Add<SpriteSlicer2DDemoManager>(new GameObject("FruitSliceController"));
        slicer.pointsText = Txt(At(canvas, "FruitSlice/Points"), "0");
        slicer.slicingReach = 80f;

        StopwatchScript stopwatch = Add<StopwatchScript>(new GameObject("Stopwatch"));
        stopwatch.timerText = Txt(At(canvas, "FruitSlice/Stopwatch/Time"));
        stopwatch.startingTime = 30f;
    }
}
