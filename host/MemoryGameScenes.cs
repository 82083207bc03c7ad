// The example host's memory mini-game scene, MemoryGame.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    private static void RegisterMemoryGame()
    {
        Engine.RegisterScene("MemoryGame", MemoryGame);
    }

    /// <summary>
    /// Cards enough for every round a game reaches (round 7, dealt as the level unlocks, has 20),
    /// off screen until dealt; the manager, the timer and the Canvas with the points.
    /// </summary>
    private static void MemoryGame()
    {
        GameObject canvas = Canvas();
        GameObject cardsObject = new GameObject("Cards");
        // Twenty cards, all made up front with the same components; the manager receives them as
        // one array.
        CardScript[] cards = new CardScript[20];
        for (int i = 0; i < cards.Length; i++)
        {
            GameObject card = new GameObject("Card" + (i + 1));
            card.transform.SetParent(cardsObject.transform);
            card.transform.position = new Vector3(100f, 0f);
            Add<SpriteRenderer>(card);
            Animator animator = Add<Animator>(card);
            // Keyed by animator state name, each entry names the card method tied to that state.
            animator.stateEvents["TurnFront"] = "TurnToImage";
            animator.stateEvents["TurnBack"] = "TurnToBack";
            animator.stateEvents["DoneAnimation"] = "Paired";
            cards[i] = Add<CardScript>(card);
        }

        GameObject timer = Obj("Timer", canvas);
        Txt(timer);
        Add<Timer>(timer);
        MemoryGameManager manager = Add<MemoryGameManager>(new GameObject("MemoryGameManager"));
        manager.cards = cards;
        manager.cardBacks = new[] { Art("CardBack1"), Art("CardBack2"), Art("CardBack3") };
        // Eighteen faces, Face1 to Face18.
        manager.listOfAllSprites = Enumerable.Range(1, 18).Select(i => Art("Face" + i)).ToList();
        manager.pointsText = Txt(Obj("Points", canvas), "0");
        manager.pointsForPair = 10;
        manager.pointsForCompletedLevel = 50;
        manager.timeForLevelCompleted = 10f;
        // The manager's menu manager is the Canvas, which holds the MenuManager that Canvas()
        // added.
        manager.menuManager = canvas;
        manager.finishedGamePanel = At(canvas, "PopUps/PopUpMessage");
        // At finds the Message object Canvas() already made with its Text, so GetComponent returns
        // that Text instead of creating a new object.
        manager.finishMessage = At(canvas, "PopUps/PopUpMessage/Message").GetComponent<Text>();
        manager.settingsPopup = At(canvas, "PopUps/PopUpDialog");
    }
}
