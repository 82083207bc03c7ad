/*
 * Checks what progress reads from preferences: on a fresh start, and after saving every kind of
 * progress and starting the program again. It also checks the rich-text tag helpers.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ProgressTests : GameTest
{
    [Fact]
    public void NothingSavedUnlocksLevelOneAlone()
    {
        // With nothing saved, only level 1 is unlocked, nothing is finished and the last finished
        // level is -1.
        Assert.Equal(new List<int> { 1 }, GlobalVariables.unlockedLevels);
        Assert.Empty(GlobalVariables.finishedLevels);
        Assert.Equal(1, GlobalVariables.nextToPlay);
        Assert.Equal(-1, GlobalVariables.lastFinished);
        Assert.False(GlobalVariables.CGTutorialPassed);
    }

    [Fact]
    public void SavedProgressLoadsBack()
    {
        // The levels are added to the list that already holds level 1, which is why 1 is saved
        // first.
        GlobalVariables.unlockedLevels.AddRange(new[] { 2, 13 });
        GlobalVariables.finishedLevels.AddRange(new[] { 1, 12 });
        GlobalVariables.nextToPlay = 13;
        GlobalVariables.lastFinished = 12;
        StartMiniGame.miniGameType = MiniGameType.FruitSlice;
        GlobalVariables.SaveUnlockedLevelsToPrefs();
        GlobalVariables.SaveFinished();
        GlobalVariables.SaveNextToPlay();
        GlobalVariables.SaveMiniGameType();
        GlobalVariables.SaveLastFinished();
        GlobalVariables.CGTutorialPass();
        GlobalVariables.FSTutorialPass();
        // Unlocked levels are saved as a comma list with a trailing comma.
        Assert.Equal("1,2,13,", PlayerPrefs.GetString("Unlocked"));

        // The type is changed before the fresh start, so FruitSlice can only come back from
        // preferences.
        StartMiniGame.miniGameType = MiniGameType.Memory;
        StartHost();

        Assert.Equal(new List<int> { 1, 2, 13 }, GlobalVariables.unlockedLevels);
        Assert.Equal(new List<int> { 1, 12 }, GlobalVariables.finishedLevels);
        Assert.Equal(13, GlobalVariables.nextToPlay);
        Assert.Equal(12, GlobalVariables.lastFinished);
        Assert.Equal(MiniGameType.FruitSlice, StartMiniGame.miniGameType);
        Assert.True(GlobalVariables.CGTutorialPassed);
        // Only the tutorials that were passed read back as true.
        Assert.False(GlobalVariables.GFTutorialPassed);
        Assert.True(GlobalVariables.FSTutorialPassed);

        // Saving again replaces the earlier value, so the next start reads 1 and not 13.
        GlobalVariables.nextToPlay = 1;
        GlobalVariables.SaveNextToPlay();
        StartHost();
        Assert.Equal(1, GlobalVariables.nextToPlay);
    }

    [Fact]
    public void RichTextTags()
    {
        Assert.Equal("<color=red>hi</color>", "hi".Colored(Colors.red));
        // Each helper wraps the text it gets, so the last call made gives the outermost tag.
        Assert.Equal("<size=14><b><i>hi</i></b></size>", "hi".Italics().Bold().Sized(14));
    }
}
