/*
 * Checks the map through host commands. One test goes from the start to the map, tries a locked
 * level and opens level 1 through the transition scene. The other finishes level 1, starts the
 * program again, and checks that the saved progress shows on the map.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MapTests : GameTest
{
    [Fact]
    public void StartReachesTheMapAndLevelOneThroughTheTransition()
    {
        OpenMap();
        Assert.Equal("Map", Application.loadedLevelName);
        // Level 2 is locked on fresh progress, so the click only plays the button sound and the
        // map stays loaded.
        Run("click " + Levels + "Level2");
        Assert.Equal("Map", Application.loadedLevelName);
        Assert.Equal(1, Get<AudioSource>("SoundManager/buttonClick").plays);

        Run("click " + Levels + "Level1");
        Assert.Equal("TransitionScene", Application.loadedLevelName);
        // The transition scene takes a second before the level scene loads.
        Run("wait 1");
        Assert.Equal("CleaningGarden1", Application.loadedLevelName);
        Assert.Equal(GameManager.instance.cleaningGardenLevels[0].instructions[0],
            Get<Text>("Canvas/CleaningGardenView/AnimationHolder/Body/HintCloud/Text").text);
    }

    [Fact]
    public void FinishedLevelShowsOnTheMapAfterAFreshStart()
    {
        // The map is loaded directly, without the intro, and the level is finished by a message
        // instead of by playing it.
        Run("load Map", "click " + Levels + "Level1", "send GameManager GameManager.FinishLevel false");
        StartHost();
        // The short wait gives the reloaded map time to set the level statuses.
        Run("load Map", "wait 0.05");

        Assert.True(Host.Find(Levels + "Level1/Finished").activeSelf);
        Assert.False(Host.Find(Levels + "Level1/Status").activeSelf);
        Assert.Equal("LevelNextToPlay", Get<Image>(Levels + "Level2/Status").sprite.name);
        Assert.False(Get<LevelOnMapScript>(Levels + "Level2").locked);
        Assert.Equal("LevelLocked", Get<Image>(Levels + "Level3/Status").sprite.name);
        Assert.True(Get<LevelOnMapScript>(Levels + "Level3").locked);
    }
}
