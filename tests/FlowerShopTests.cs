/*
 * Plays flower-shop orders from the map through host commands. Each order is read from whichever
 * basket type is showing under Order, and the matching option is found by taking the name of the
 * sprite the order shows. One test plays three orders to the end of the level. The others check
 * the red flash and what is placed when a part or basket is wrong, and what a restart puts back.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FlowerShopTests : GameTest
{
    private const string Body = "Canvas/FlowerShop/AnimationHolder/Body/";
    /// <summary>
    /// Order matters: the first four names are the parts each order is expected to show, and Card
    /// and Card2 must stay hidden.
    /// </summary>
    private static readonly string[] parts = { "Basket", "Canvas", "Flowers", "Ribbon", "Card", "Card2" };

    /// <summary>
    /// Level 1 played before: the tutorial is passed. Each order asks basket, canvas, flowers, ribbon.
    /// </summary>
    [Fact]
    public void ThreeOrdersOfLevelTwoFinishIt()
    {
        // The tutorial is marked as passed before the level opens, so level 8 starts with plain
        // orders.
        GlobalVariables.FSTutorialPass();
        string printed = OpenLevel(8);
        Assert.Equal("3", Get<Text>(Body + "Order/Icon/Text").text);
        // The icon starts at "3", and after each order is checked it shows left, counting 2, 1, 0.
        for (int left = 2; left >= 0; left--)
        {
            printed += Run("click " + Body + "Order/Icon", "wait 1");
            // Only one basket type is active in an order, and its children name the parts asked
            // for.
            string order = Body + "Order/" + (Host.Find(Body + "Order/Type1").activeSelf ? "Type1/" : "Type2/");
            string[] asked = parts.Where(p => Host.Find(order + p).activeSelf).ToArray();
            Assert.Equal(parts.Take(4), asked);
            foreach (string part in asked)
            {
                // Each option button has the same name as the sprite the order shows for that
                // part, so clicking it picks the right piece.
                printed += Run("click " + Body + part + "Options/" + Get<Image>(order + part).sprite.name);
            }
            Assert.True(Host.Find(Body + "CheckButton").activeSelf);
            printed += Run("click " + Body + "CheckButton");
            Assert.Equal(left.ToString(), Get<Text>(Body + "Order/Icon/Text").text);
        }
        Assert.True(Host.Find("Canvas/PopUps/PopUpLevelCompleteGardenDecoration").activeSelf);
        Assert.Contains(8, GlobalVariables.finishedLevels);
        Assert.DoesNotContain("error:", printed);
    }

    [Fact]
    public void WrongPartPlacesNothing()
    {
        OpenLevel(4);
        // Canvas2 is taken as a choice the order does not ask for: the red cover flashes, nothing
        // is placed and the check button stays hidden.
        Run("click " + Body + "Order/Icon", "click " + Body + "CanvasOptions/Canvas2");
        Assert.Contains("Flash", Get<Animator>(Body + "Order/RedCover").triggers);
        Assert.False(Host.Find(Body + "Made/Type1/Canvas").activeSelf);
        Assert.False(Host.Find(Body + "Made/Type1/Basket").activeSelf);
        Assert.False(Host.Find(Body + "CheckButton").activeSelf);
    }

    [Fact]
    public void RestartStartsTheLevelAgain()
    {
        OpenLevel(4);
        // Five seconds let the timer run down before the restart, so the "1 : 59" read one second
        // after the restart shows that the countdown started over.
        Run("click " + Body + "Order/Icon", "click " + Body + "CanvasOptions/Canvas1", "wait 5");
        Run("click " + Body + "RestartButton", "wait 1");
        Assert.False(Host.Find(Body + "Made/Type1/Canvas").activeSelf);
        Assert.False(Host.Find(Body + "Order/Type1").activeSelf);
        Assert.Equal("3", Get<Text>(Body + "Order/Icon/Text").text);
        Assert.Equal("1 : 59", Get<Text>(Body + "Timer/Text").text);
    }

    [Fact]
    public void OtherBasketTypeTakesWhatWasMade()
    {
        OpenLevel(4);
        // A basket of the other type flashes red and moves the canvas that was made from the Type1
        // set to the Type2 set; a Type1 basket then moves it back.
        Run("click " + Body + "Order/Icon", "click " + Body + "CanvasOptions/Canvas1", "click " + Body + "BasketOptions/Type2Basket1");
        Assert.Contains("Flash", Get<Animator>(Body + "Order/RedCover").triggers);
        Assert.False(Host.Find(Body + "Made/Type1/Canvas").activeSelf);
        Assert.True(Host.Find(Body + "Made/Type2/Canvas").activeSelf);

        Run("click " + Body + "BasketOptions/Type1Basket1");
        Assert.True(Host.Find(Body + "Made/Type1/Canvas").activeSelf);
        Assert.Equal("Type1Basket1", Get<Image>(Body + "Made/Type1/Basket").sprite.name);
        Assert.False(Host.Find(Body + "Made/Type2/Canvas").activeSelf);
    }
}
