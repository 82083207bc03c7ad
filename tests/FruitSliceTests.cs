using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FruitSliceTests : GameTest
{
    private const string Points = "Canvas/FruitSlice/Points";

    /// <summary>
    /// From the map, level 5's mini pop-up starts the fruit game (the saved type is FruitSlice).
    /// </summary>
    private void StartFruitSlice()
    {
        OpenMap();
        Run("send " + Levels + "Level5 LevelOnMapScript.ShowMiniPopUp");
        StartMiniGame.miniGameType = MiniGameType.FruitSlice;
        Run("click Canvas/MapMenu/AnimationHolder/Body/Scroll View/Viewport/Map/MiniPopUps/MiniPopUp5/Body/StartMiniGame");
        Assert.Equal("MiniGameFruitSlice", Application.loadedLevelName);
    }

    /// <summary>
    /// Moves the pointer across the first `count` fruit there are now, the button held or not:
    /// from left of each fruit to its right, then the button is let go.
    /// </summary>
    private void Sweep(bool held, int count = int.MaxValue)
    {
        string button = held ? " held" : "";
        foreach (Vector3 p in FruitPositions.Take(count).ToList())
        {
            Run(FormattableString.Invariant($"mouse {p.x - 100} {p.y}{button}"),
                FormattableString.Invariant($"mouse {p.x + 100} {p.y}{button}"),
                FormattableString.Invariant($"mouse {p.x + 100} {p.y}"));
        }
    }

    private static IEnumerable<Vector3> FruitPositions =>
        Host.Find("FruitSpawner").transform.Cast<Transform>().Select(t => t.position);

    private static int Score => int.Parse(Get<Text>(Points).text);

    [Fact]
    public void SlicingEnoughFruitUnlocksTheLevel()
    {
        StartFruitSlice();
        for (int i = 0; i < 8 && Score < 5; i++)
        {
            Run("wait 2");
            Sweep(true);
        }
        Assert.True(Score >= 5);
        Assert.Equal(Score, Get<AudioSource>("SoundManager/sliceFruit").plays);
        Assert.Equal(Score, Get<AudioSource>("SoundManager/splashFruit").plays);

        Run("wait 30");
        Assert.False(Get<FruitSpawner>("FruitSpawner").enabled);
        Assert.True(Host.Find("Canvas/PopUps/PopUpMessage").activeSelf);
        Assert.Equal("关卡解锁成功!", Get<Text>("Canvas/PopUps/PopUpMessage/Message").text);
        Assert.Contains(5, GlobalVariables.unlockedLevels);
        Assert.Equal(MiniGameType.Memory, StartMiniGame.miniGameType);

        Run("send Canvas MenuManager.ContinueToMap", "wait 1");
        Assert.False(Get<LevelOnMapScript>(Levels + "Level5").locked);
    }

    [Fact]
    public void TooFewPointsUnlockNothing()
    {
        StartFruitSlice();
        Run("wait 3");
        Sweep(false);
        Assert.Equal(0, Score);
        // A press starts its path where it is pressed, not where the pointer rested before.
        Vector3 fruit = FruitPositions.First();
        Run(FormattableString.Invariant($"mouse {fruit.x} {fruit.y - 150}"),
            FormattableString.Invariant($"mouse {fruit.x} {fruit.y + 150} held"),
            FormattableString.Invariant($"mouse {fruit.x} {fruit.y + 150}"));
        Assert.Equal(0, Score);
        Sweep(true, 1);
        Assert.Equal(1, Score);

        Run("wait 30");
        Assert.True(Host.Find("Canvas/PopUps/PopUpTimeUp").activeSelf);
        Assert.False(Host.Find("Canvas/PopUps/PopUpMessage").activeSelf);
        Assert.DoesNotContain(5, GlobalVariables.unlockedLevels);

        Run("send Canvas MenuManager.BackToMap", "wait 1");
        Assert.True(Get<LevelOnMapScript>(Levels + "Level5").locked);
    }
}
