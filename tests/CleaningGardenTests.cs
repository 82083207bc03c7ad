/*
 * Plays the garden-cleaning level through host commands, starting each test with OpenLevel(1).
 * Clean builds a drag, repeated over-and-wait passes and a final drop as command strings for Run,
 * and Hint reads the hint cloud's text. The first test drives the level's fixed order of steps
 * (trash, leaves, litter, branches, stains, foam, webs) to the completion pop-up and the map. The
 * second reads the game manager's private current-level field by reflection to compare the
 * remaining counts before and after a restart.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CleaningGardenTests : GameTest
{
    private const string Body = "Canvas/CleaningGardenView/AnimationHolder/Body/";
    private const string Trash = Body + "Removable/";

    /// <summary>
    /// Drags the tool over each object three times (waiting out the clippers' pause), then drops it.
    /// </summary>
    private static IEnumerable<string> Clean(string tool, params string[] objects)
    {
        yield return "drag " + Body + "Tools/" + tool;
        // Each object is passed over three times in a row; for example Clean("Rake", "Leaves1",
        // "Leaves2") yields one drag, six over-and-wait pairs and one drop, which is fourteen
        // commands.
        foreach (string name in objects.SelectMany(o => Enumerable.Repeat(o, 3)))
        {
            yield return "over " + Trash + name;
            // The wait follows every pass, so each object gets three separate pauses of 0.55
            // seconds.
            yield return "wait 0.55";
        }
        yield return "drop";
    }

    private static string Hint()
    {
        return Get<Text>(Body + "HintCloud/Text").text;
    }

    [Fact]
    public void LevelOnePlaysToTheEnd()
    {
        OpenLevel(1);
        Assert.False(Host.Find(Body + "Tools/Rake").activeSelf);
        // Out-of-order actions change nothing: trash dropped off the bin and a rake used before
        // the trash step leave Trash1 showing and Branch1 fully opaque.
        Run("drag " + Trash + "Trash1", "drop");
        Run(Clean("Rake", "Branch1").ToArray());
        Assert.True(Host.Find(Trash + "Trash1").activeSelf);
        Assert.Equal(1f, Get<Image>(Trash + "Branch1").color.a);
        // Putting both trash pieces in the bin ends the first step, which changes the hint and
        // shows the rake.
        Run("drag " + Trash + "Trash1", "drop " + Body + "TrashBin", "drag " + Trash + "Trash2", "drop " + Body + "TrashBin");
        Assert.Equal("用耙子把落叶耙走!", Hint());
        Assert.True(Host.Find(Body + "Tools/Rake").activeSelf);
        // Rake, broom and clippers run in one call, in the order the level asks for them.
        Run(Clean("Rake", "Leaves1", "Leaves2").Concat(Clean("Broom", "Litter1")).Concat(Clean("Clippers", "Branch1", "Branch2")).ToArray());
        Assert.False(Host.Find(Trash + "Branch2").activeSelf);
        Assert.Equal("用清洁剂喷洒污渍!", Hint());
        // The liquid is only dragged over the dirt, not dropped, so the foam can be checked while
        // the tool is still held.
        Run("drag " + Body + "Tools/CleaningLiquid", "over " + Trash + "Dirt1");
        Assert.True(Host.Find(Trash + "Foam1").activeSelf);
        Run("wait 1", "drop");
        Assert.False(Host.Find(Trash + "Dirt1").activeSelf);
        // Run returns only what these commands printed, so an error from earlier commands cannot
        // fail this check.
        string output = Run(Clean("Sponge", "Foam1").Concat(Clean("Duster", "Web1")).ToArray());
        Assert.DoesNotContain("error:", output);
        Assert.True(Get<Menu>("Canvas/PopUps/PopUpLevelCompleteGardenDecoration").IsOpen);
        Assert.True(GlobalVariables.CGTutorialPassed);
        Run("send Canvas MenuManager.ContinueToMap", "wait 1");
        Assert.True(Host.Find(Levels + "Level1/Finished").activeSelf);
        Assert.Equal("LevelNextToPlay", Get<Image>(Levels + "Level2/Status").sprite.name);
    }

    [Fact]
    public void RestartRestoresTheCounts()
    {
        OpenLevel(1);
        // The field is private and per instance, so it has to be read by reflection on
        // GameManager.instance.
        FieldInfo current = typeof(GameManager).GetField("currentCGLevel", BindingFlags.NonPublic | BindingFlags.Instance);
        Run("drag " + Trash + "Trash1", "drop " + Body + "TrashBin", "drag " + Trash + "Trash2", "drop " + Body + "TrashBin");
        Run(Clean("Rake", "Leaves1").ToArray());
        // Leaves start at two, as the restart check shows, and three passes over Leaves1 take the
        // count down to one.
        Assert.Equal(1, ((CleaningGardenLevel)current.GetValue(GameManager.instance)).numberOfLeaves);
        // The short wait lets the restart finish before the level object is read again.
        Run("click " + Body + "RestartButton", "wait 0.1");
        // The field is read again because the restart may have put a different object into it.
        CleaningGardenLevel level = (CleaningGardenLevel)current.GetValue(GameManager.instance);
        Assert.Equal((2, 2), (level.numberOfTrash, level.numberOfLeaves));
        // After the restart the current level compares equal to the first entry of
        // cleaningGardenLevels.
        Assert.Equal(GameManager.instance.cleaningGardenLevels[0], level);
        Assert.True(Host.Find(Trash + "Trash1").activeSelf);
        Assert.Equal(1f, Get<Image>(Trash + "Leaves1").color.a);
        Assert.Equal("把垃圾拖进垃圾桶!", Hint());
    }
}
