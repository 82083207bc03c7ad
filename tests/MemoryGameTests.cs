/*
 * Plays the memory mini-game, started from level 5's mini pop-up on the map. Cards reads the cards
 * by their numbered names, and Turn presses cards and then waits long enough for a pair to be
 * judged. One test misses a pair, then matches every pair of the first round and checks the points
 * and the second round that is dealt. The other lets the time run out and restarts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MemoryGameTests : GameTest
{
    /// <summary>
    /// From the map, level 5's mini pop-up starts the mini-game; on fresh progress it is Memory.
    /// </summary>
    private void StartMemoryGame(params string[] then)
    {
        OpenMap();
        // Replacing "Levels" in the path gives the mini pop-ups folder that sits beside the levels
        // on the map.
        Run("send " + Levels + "Level5 LevelOnMapScript.ShowMiniPopUp",
            "click " + Levels.Replace("Levels", "MiniPopUps") + "MiniPopUp5/Body/StartMiniGame");
        Run(then);
    }

    private static CardScript[] Cards(int count)
    {
        return Enumerable.Range(1, count).Select(i => Get<CardScript>("Cards/Card" + i)).ToArray();
    }

    private static Sprite Shown(CardScript card)
    {
        return card.GetComponent<SpriteRenderer>().sprite;
    }

    private void Turn(params CardScript[] cards)
    {
        // All the presses happen first, followed by one 0.6-second wait, so a pair is judged only
        // after both cards are up.
        Run(cards.Select(c => "mousedown Cards/" + c.name).Append("wait 0.6").ToArray());
    }

    [Fact]
    public void FirstRoundPlayedDealsTheSecondAndScores()
    {
        StartMemoryGame("wait 1");
        // Starting Memory switches the saved type to FruitSlice, so the next start opens the other
        // game.
        Assert.Equal(MiniGameType.FruitSlice, StartMiniGame.miniGameType);
        CardScript[] cards = Cards(4);
        Sprite back = MemoryGameManager.memoryGameManager.backImage;
        Assert.All(cards, c => Assert.Equal(back, Shown(c)));

        CardScript first = cards[0];
        // A card with a different index is not a pair, so these two turn back after the wait.
        CardScript miss = cards.First(c => c.index != first.index);
        Run("mousedown Cards/" + first.name, "mousedown Cards/" + miss.name);
        Assert.Equal(first.image, Shown(first));
        Assert.Equal(miss.image, Shown(miss));
        Run("wait 0.6");
        Assert.Equal(back, Shown(first));
        Assert.False(miss.turned);

        // Cards sharing an index form a pair, so each group is turned as one match.
        foreach (var pair in cards.GroupBy(c => c.index))
        {
            Turn(pair.ToArray());
            Assert.All(pair, c => Assert.True(c.done));
        }
        Assert.Equal("20", Get<Text>("Canvas/Points").text);

        Run("wait 0.5");
        Assert.All(Cards(6), c => Assert.True(!c.done && Shown(c) == back));
        // The second round has six cards in three pairs, all face down.
        Assert.Equal(3, Cards(6).GroupBy(c => c.index).Count(g => g.Count() == 2));
        Assert.Equal("70", Get<Text>("Canvas/Points").text);
    }

    [Fact]
    public void TimeRunningOutStopsTheCards()
    {
        StartMemoryGame();
        float start = MemoryGameManager.startingTime;
        // The start time is between 90 and 140 seconds; for example 125 is shown as "2:05".
        Assert.InRange(start, 90, 140);
        Text timer = Get<Text>("Canvas/Timer");
        Assert.Equal((int)start / 60 + ":" + (start % 60).ToString("00"), timer.text);

        // 146 seconds is more than the largest possible start time, so the clock has surely
        // reached zero.
        Run("wait 146");
        Assert.Equal("0:00", timer.text);
        Assert.True(Host.Find("Canvas/PopUps/PopUpTimeUp").activeSelf);
        Run("mousedown Cards/Card1");
        Assert.False(Get<CardScript>("Cards/Card1").turned);

        // After a restart and a 1.5-second wait, cards turn again and the time-up pop-up is gone.
        Run("send MemoryGameManager MemoryGameManager.RestartCurrentLevel", "wait 1.5", "mousedown Cards/Card1");
        Assert.False(Host.Find("Canvas/PopUps/PopUpTimeUp").activeSelf);
        Assert.True(Get<CardScript>("Cards/Card1").turned);
    }
}
