using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MapTests : GameTest
{
    [Fact]
    public void FinishedLevelShowsOnTheMapAfterAFreshStart()
    {
        Run("load Map", "click " + Levels + "Level1", "send GameManager GameManager.FinishLevel false");
        StartHost();
        Run("load Map", "wait 0.05");

        Assert.True(Host.Find(Levels + "Level1/Finished").activeSelf);
        Assert.False(Host.Find(Levels + "Level1/Status").activeSelf);
        Assert.Equal("LevelNextToPlay", Get<Image>(Levels + "Level2/Status").sprite.name);
        Assert.False(Get<LevelOnMapScript>(Levels + "Level2").locked);
        Assert.Equal("LevelLocked", Get<Image>(Levels + "Level3/Status").sprite.name);
        Assert.True(Get<LevelOnMapScript>(Levels + "Level3").locked);
    }
}
