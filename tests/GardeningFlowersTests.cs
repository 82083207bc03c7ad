/*
 * Plays the flower and vegetable growing levels by dragging tools onto lots. Step drops one tool
 * on each of two lots and then waits, and Grow chains the steps in the order a crop needs: shovel,
 * rake, seed button, seeds, water, fertilizer and reaping hook. The first test also tries a tool
 * out of order and checks that the lot is unchanged. It then checks the goals and pop-ups between
 * the flower round and the vegetable round. The second test checks the countdown after a restart.
 */
using System.Linq;
using UnityEngine.UI;
using Xunit;

public class GardeningFlowersTests : GameTest
{
    private const string Body = "Canvas/GardeningFlowers/AnimationHolder/Body/";

    /// <summary>
    /// Drags one tool onto each of the two lots of level 1, then waits for the step to show.
    /// </summary>
    private void Step(string tool1, string tool2)
    {
        // Lot1 always gets the first tool and Lot2 the second, and the one-second wait lets the
        // lot's new picture show.
        Run("drag " + Body + "Tools/" + tool1, "drop " + Body + "Lots/Lot1",
            "drag " + Body + "Tools/" + tool2, "drop " + Body + "Lots/Lot2", "wait 1");
    }

    private void Grow(string seed1, string seed2)
    {
        Step("Showel", "Showel");
        Step("Rake", "Rake");
        // The seed button comes after raking, and it must be clicked before a seed can be dragged.
        Run("click " + Body + "Tools/SeedButton");
        Step(seed1, seed2);
        Step("Water", "Water");
        Step("Fertilizer", "Fertilizer");
        Step("ReapingHook", "ReapingHook");
    }

    private static string Lot(int n)
    {
        return Get<Image>(Body + "Lots/Lot" + n).sprite.name;
    }

    [Fact]
    public void LevelOneGrowsFlowersThenVegetablesToTheEnd()
    {
        OpenLevel(3);
        Assert.Contains("GardeningFlowers", Run("scene"));
        Assert.False(Host.Find(Body + "Lots/Lot3").activeSelf);
        Assert.Equal("x1", Get<Text>(Body + "Goals/Goal2/Count").text);
        // Raking before the lot is dug leaves Lot1 at LotEmpty.
        Run("drag " + Body + "Tools/Rake", "drop " + Body + "Lots/Lot1", "wait 1");
        Assert.Equal("LotEmpty", Lot(1));
        Step("Showel", "Showel");
        Assert.Equal("LotDug", Lot(2));

        // Here the seed button is clicked before raking, and the seeds still take after the rake
        // step.
        Run("click " + Body + "Tools/SeedButton");
        Step("Rake", "Rake");
        Step("SeedsFlowers/Rose", "SeedsFlowers/Tulip");
        Step("Water", "Water");
        Step("Fertilizer", "Fertilizer");
        Assert.Equal("TulipGrown", Lot(2));
        Step("ReapingHook", "ReapingHook");
        // Harvesting the flowers passes the tutorial, shows a message and sets a carrot as the
        // next goal, with the lots emptied.
        Assert.True(GlobalVariables.GFTutorialPassed);
        Assert.True(Host.Find("Canvas/PopUps/PopUpMessage").activeSelf);
        Assert.Equal("CarrotIcon", Get<Image>(Body + "Goals/Goal1/Icon").sprite.name);
        Assert.Equal("LotEmpty", Lot(1));

        // Continuing past the message starts the vegetable round, which needs carrots in both
        // lots.
        Run("send Canvas TimerScript.Continue");
        Grow("SeedsVegetables/Carrot", "SeedsVegetables/Carrot");
        Assert.True(Host.Find("Canvas/PopUps/PopUpLevelCompleteGardenDecoration").activeSelf);
        Assert.Contains(3, GlobalVariables.finishedLevels);
        Assert.Contains(4, GlobalVariables.unlockedLevels);
    }

    [Fact]
    public void CountdownAfterRestartLosesOneSecondASecond()
    {
        OpenLevel(7);
        // Level 7 shows three of the four lots.
        Assert.Equal(3, Enumerable.Range(1, 4).Count(n => Host.Find(Body + "Lots/Lot" + n).activeSelf));
        // A restart after three seconds puts the timer back at 120, and five seconds later it
        // reads 115, shown as "1 : 55".
        Run("wait 3", "click " + Body + "RestartButton");
        Assert.Equal(120, GameManager.instance.timer);
        Run("wait 5");
        Assert.Equal(115, GameManager.instance.timer);
        Assert.Equal("1 : 55", Get<Text>(Body + "Timer/Text").text);
    }
}
