/*
 * Runs a pairs-matching card game across ten levels that grow from 4 to 36 cards. On Awake it
 * picks a random card back and starts CreatingLevelCoroutine. That coroutine returns the previous
 * level's sprites to the pool, draws a fresh set for currentLevel, shuffles two copies of each
 * sprite index, lays the cards out on a grid centred on the origin, turns them face down, and then
 * advances currentLevel. Static fields such as currentLevel, pairs and levelsPassed keep their
 * values across scene reloads, so Awake and RestartCurrentLevel reset them explicitly. The Timer
 * singleton is unpaused one second after Awake and gets extra time for each level built after the
 * first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MemoryGameManager : MonoBehaviour
{
    public int size;
   
    /// <summary>
    /// Static so other scripts can reach the cards turned this turn without a reference. Awake and
    /// RestartCurrentLevel clear it because static data survives a scene reload.
    /// </summary>
    public static List<CardScript> clickedCards = new List<CardScript>();

    public static int hits;
    /// <summary>
    /// Matched pairs; multiplied by pointsForPair when the score text is rebuilt at the end of each
    /// level build.
    /// </summary>
    public static int pairs;
    /// <summary>
    /// Completed levels. It goes up only when a level after the first is built, so building level 1
    /// leaves it unchanged.
    /// </summary>
    public static int levelsPassed;
    /// <summary>
    /// Holds the level the next CreatingLevelCoroutine run will build. The coroutine advances it
    /// after building, so once level 3 is laid out it already reads 4.
    /// </summary>
    public static int currentLevel=1;
    /// <summary>
    /// Seconds on the clock at the start. Timer splits it into minutes and seconds, so 1000 shows
    /// as 16:40.
    /// </summary>
    public static float startingTime = 1000f;
    public static bool gamePaused;
    public static int levelToUnlock = 15;

    /// <summary>
    /// Per-card indices into selectedSprites for the current level. Each index appears exactly
    /// twice, which is what makes the cards form pairs.
    /// </summary>
    public List<int> randomizedIndices = new List<int>();

    /// <summary>
    /// Must hold at least as many cards as the largest layout uses (36 on level 10), because
    /// SetSpritesAndIndicesToCards indexes it by position.
    /// </summary>
    public CardScript[] cards;
    public Sprite[] cardBacks;
    /// <summary>
    /// Pool of sprites not in use. Chosen sprites are moved out of it and put back at the start of
    /// each level build, so it must hold at least 18 for level 10.
    /// </summary>
    public List<Sprite> listOfAllSprites = new List<Sprite>();
    public List<Sprite> selectedSprites = new List<Sprite>();
    public static MemoryGameManager memoryGameManager;
    public Sprite backImage;

    public float timeForLevelCompleted;
    public float distanceBetweenCards=1.7f;
    public Text pointsText;
    public int pointsForPair;
    public int pointsForCompletedLevel;

    public GameObject menuManager;
    public GameObject finishedGamePanel;
    public GameObject settingsPopup;
    public Text finishMessage;
    string[] finishMessages = { "Great job!", "Well done!", "Congratulations!", "Awesome!" };

    /// <summary>
    /// Resets the per-run statics because they keep their values when the scene is reloaded.
    /// currentLevel is forced to 1 only when it is 0, so a reload otherwise keeps the level it
    /// holds.
    /// </summary>
    private void Awake()
    {
        gamePaused = false;
        if (currentLevel == 0)
        {
            currentLevel = 1;
        }
        pairs = 0;
        levelsPassed = 0;
        clickedCards.Clear();

        // Integer Random.Range excludes the upper bound, so any entry in cardBacks can be drawn.
        // The array must not be empty.
        int randomBackSprite = Random.Range(0, cardBacks.Length);
        backImage = cardBacks[randomBackSprite];
        memoryGameManager = this;
        // Timer starts paused in its own Awake. StartGame unpauses it one second later, after the
        // coroutine's 0.3 second wait has let the first level be built.
        Invoke("StartGame", 1f);
        SetAppropriateLevel();
    }
    public void StartGame()
    {
        Timer.instance.gamePaused = false;
    }
    /// <summary>
    /// Moves N randomly chosen sprites from the pool into selectedSprites, where N is 2, 3, 3, 6,
    /// 6, 8, 10, 15, 15, 18 for levels 1 to 10. Each draw removes the sprite from the pool, so no
    /// pool entry is drawn twice. The loop counts selectedSprites as it stands, so the caller
    /// clears it first; any other level leaves it unchanged.
    /// </summary>
    public void SelectSpritesForGame()
    {
        switch (currentLevel)
        {
            case 1:
                while (selectedSprites.Count < 2)
                {
                    // Integer Random.Range excludes the upper bound, so i is a valid position
                    // whenever the pool is not empty. An empty pool makes the next line index past
                    // the end.
                    int i = UnityEngine.Random.Range(0, listOfAllSprites.Count);
                    selectedSprites.Add(listOfAllSprites[i]);
                    listOfAllSprites.Remove(listOfAllSprites[i]);
                }
                break;
            case 2:
                while (selectedSprites.Count < 3)
                {
                    int i = UnityEngine.Random.Range(0, listOfAllSprites.Count);
                    selectedSprites.Add(listOfAllSprites[i]);
                    listOfAllSprites.Remove(listOfAllSprites[i]);
                }
                break;
            case 3:
                while (selectedSprites.Count < 3)
                {
                    int i = UnityEngine.Random.Range(0, listOfAllSprites.Count);
                    selectedSprites.Add(listOfAllSprites[i]);
                    listOfAllSprites.Remove(listOfAllSprites[i]);
                }
                break;
            case 4:
                while (selectedSprites.Count < 6)
                {
                    int i = UnityEngine.Random.Range(0, listOfAllSprites.Count);
                    selectedSprites.Add(listOfAllSprites[i]);
                    listOfAllSprites.Remove(listOfAllSprites[i]);
                }
                break;
            case 5:
                while (selectedSprites.Count < 6)
                {
                    int i = UnityEngine.Random.Range(0, listOfAllSprites.Count);
                    selectedSprites.Add(listOfAllSprites[i]);
                    listOfAllSprites.Remove(listOfAllSprites[i]);
                }
                break;
            case 6:
                while (selectedSprites.Count < 8)
                {
                    int i = UnityEngine.Random.Range(0, listOfAllSprites.Count);
                    selectedSprites.Add(listOfAllSprites[i]);
                    listOfAllSprites.Remove(listOfAllSprites[i]);
                }
                break;
            case 7:
                while (selectedSprites.Count < 10)
                {
                    int i = UnityEngine.Random.Range(0, listOfAllSprites.Count);
                    selectedSprites.Add(listOfAllSprites[i]);
                    listOfAllSprites.Remove(listOfAllSprites[i]);
                }
                break;
            case 8:
                while (selectedSprites.Count < 15)
                {
                    int i = UnityEngine.Random.Range(0, listOfAllSprites.Count);
                    selectedSprites.Add(listOfAllSprites[i]);
                    listOfAllSprites.Remove(listOfAllSprites[i]);
                }
                break;
            case 9:
                while (selectedSprites.Count < 15)
                {
                    int i = UnityEngine.Random.Range(0, listOfAllSprites.Count);
                    selectedSprites.Add(listOfAllSprites[i]);
                    listOfAllSprites.Remove(listOfAllSprites[i]);
                }
                break;
            case 10:
                while (selectedSprites.Count < 18)
                {
                    int i = UnityEngine.Random.Range(0, listOfAllSprites.Count);
                    selectedSprites.Add(listOfAllSprites[i]);
                    listOfAllSprites.Remove(listOfAllSprites[i]);
                }
                break;
            default:
                break;

        }
    }
    public void PauseGame()
    {
        gamePaused = true;
    }
    public void UnpauseGame()
    {
        gamePaused = false;
    }
    /// <summary>
    /// Builds a shuffled deck of sprite indices. The list for the level holds 0 to N-1 twice, and
    /// values are drawn at random until it is empty, so randomizedIndices ends with 2N entries and
    /// every index exactly twice. Remove drops the first equal value rather than position i, which
    /// gives the same result because equal values are interchangeable. N must match the count
    /// SelectSpritesForGame uses for the same level.
    /// </summary>
    private void RandomizeIndices()
    {
        randomizedIndices.Clear();
        List<int> availableIndices;
        switch (currentLevel)
        {
            case 1:
                // For example, draws of 1, 0, 0, 1 give the four level-1 cards sprites 1, 0, 0 and
                // 1.
                availableIndices = new List<int>() { 0, 1, 0, 1 };

                while (randomizedIndices.Count < 4)
                {
                    int i = UnityEngine.Random.Range(0, availableIndices.Count);
                    randomizedIndices.Add(availableIndices[i]);
                    availableIndices.Remove(availableIndices[i]);
                }
                break;
            case 2:
                availableIndices = new List<int>() { 0, 1, 2, 0, 1, 2 };

                while (randomizedIndices.Count < 6)
                {
                    int i = UnityEngine.Random.Range(0, availableIndices.Count);
                    randomizedIndices.Add(availableIndices[i]);
                    availableIndices.Remove(availableIndices[i]);
                }
                break;
            case 3:
                availableIndices = new List<int>() { 0, 1, 2, 0, 1, 2 };

                while (randomizedIndices.Count < 6)
                {
                    int i = UnityEngine.Random.Range(0, availableIndices.Count);
                    randomizedIndices.Add(availableIndices[i]);
                    availableIndices.Remove(availableIndices[i]);
                }
                break;
            case 4:
                availableIndices = new List<int>() { 0, 1, 2, 3, 4, 5, 0, 1, 2, 3, 4, 5 };

                while (randomizedIndices.Count < 12)
                {
                    int i = UnityEngine.Random.Range(0, availableIndices.Count);
                    randomizedIndices.Add(availableIndices[i]);
                    availableIndices.Remove(availableIndices[i]);
                }
                break;
            case 5:
                availableIndices = new List<int>() { 0, 1, 2, 3, 4, 5, 0, 1, 2, 3, 4, 5 };

                while (randomizedIndices.Count < 12)
                {
                    int i = UnityEngine.Random.Range(0, availableIndices.Count);
                    randomizedIndices.Add(availableIndices[i]);
                    availableIndices.Remove(availableIndices[i]);
                }
                break;
            case 6:
                availableIndices = new List<int>() { 0, 1, 2, 3, 4, 5, 6, 7, 0, 1, 2, 3, 4, 5, 6, 7 };

                while (randomizedIndices.Count < 16)
                {
                    int i = UnityEngine.Random.Range(0, availableIndices.Count);
                    randomizedIndices.Add(availableIndices[i]);
                    availableIndices.Remove(availableIndices[i]);
                }
                break;
            case 7:
                availableIndices = new List<int>() { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9};

                while (randomizedIndices.Count < 20)
                {
                    int i = UnityEngine.Random.Range(0, availableIndices.Count);
                    randomizedIndices.Add(availableIndices[i]);
                    availableIndices.Remove(availableIndices[i]);
                }
                break;
            case 8:
                availableIndices = new List<int>() { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14};

                while (randomizedIndices.Count < 30)
                {
                    int i = UnityEngine.Random.Range(0, availableIndices.Count);
                    randomizedIndices.Add(availableIndices[i]);
                    availableIndices.Remove(availableIndices[i]);
                }
                break;
            case 9:
                availableIndices = new List<int>() { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14 };

                while (randomizedIndices.Count < 30)
                {
                    int i = UnityEngine.Random.Range(0, availableIndices.Count);
                    randomizedIndices.Add(availableIndices[i]);
                    availableIndices.Remove(availableIndices[i]);
                }
                break;
            case 10:
                availableIndices = new List<int>() { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17 };

                while (randomizedIndices.Count < 36)
                {
                    int i = UnityEngine.Random.Range(0, availableIndices.Count);
                    randomizedIndices.Add(availableIndices[i]);
                    availableIndices.Remove(availableIndices[i]);
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Gives card k the k-th shuffled index and its sprite, shows the back, and places the card on
    /// a grid centred on the origin. Each case sets the top-left start and the column count used by
    /// the modulo check. Levels 1 to 10 use 2x2, 3x2, 2x3, 4x3, 3x4, 4x4, 5x4, 5x6, 6x5 and 6x6
    /// (columns x rows). Cards past randomizedIndices.Count are not repositioned.
    /// </summary>
    public void SetSpritesAndIndicesToCards()
    {
        float x, y;
        switch (currentLevel)
        {
            case 1:
                // Starting half a step left and half a step up places the four cards at x ±0.85
                // and y ±0.85 when distanceBetweenCards is 1.7.
                x = -distanceBetweenCards / 2f;
                y = distanceBetweenCards / 2f;
                // i runs from 1 so that i % columns is 0 right after the last card of a row; array
                // access uses i - 1.
                for (int i = 1; i < randomizedIndices.Count + 1; i++)
                {
                    cards[i - 1].index = randomizedIndices[i - 1];
                    cards[i - 1].image = selectedSprites[randomizedIndices[i - 1]]; //sprite koji predstavlja kartu
                    cards[i - 1].GetComponent<SpriteRenderer>().sprite = backImage;
                    cards[i - 1].transform.position = new Vector3(x, y);

                    // After every second card, x goes back to the left column and y drops one
                    // step; otherwise x moves one step right.
                    if (i % 2 == 0)
                    {
                        x = -distanceBetweenCards / 2f;
                        y = y - distanceBetweenCards;
                    }
                    else
                    {
                        x = x + distanceBetweenCards;
                    }
                }
                break;
            case 2:
                // Three columns at -1, 0 and 1 steps; two rows at half a step above and below the
                // centre.
                x = -distanceBetweenCards;
                y = distanceBetweenCards / 2f;
                for (int i = 1; i < randomizedIndices.Count + 1; i++)
                {
                    cards[i - 1].index = randomizedIndices[i - 1];
                    cards[i - 1].image = selectedSprites[randomizedIndices[i - 1]]; //sprite koji predstavlja kartu
                    cards[i - 1].GetComponent<SpriteRenderer>().sprite = backImage;
                    cards[i - 1].transform.position = new Vector3(x, y);

                    if (i % 3 == 0)
                    {
                        x = -distanceBetweenCards;
                        y = y - distanceBetweenCards;
                    }
                    else
                    {
                        x = x + distanceBetweenCards;
                    }
                }
                break;
            case 3:
                x = -distanceBetweenCards / 2f;
                y = distanceBetweenCards;
                for (int i = 1; i < randomizedIndices.Count + 1; i++)
                {
                    cards[i - 1].index = randomizedIndices[i - 1];
                    cards[i - 1].image = selectedSprites[randomizedIndices[i - 1]]; //sprite koji predstavlja kartu
                    cards[i - 1].GetComponent<SpriteRenderer>().sprite = backImage;
                    cards[i - 1].transform.position = new Vector3(x, y);

                    if (i % 2 == 0)
                    {
                        x = -distanceBetweenCards/2f;
                        y = y - distanceBetweenCards;
                    }
                    else
                    {
                        x = x + distanceBetweenCards;
                    }
                }
                break;
            case 4:
                // Four columns start 1.5 steps left, giving x at -1.5, -0.5, 0.5 and 1.5 steps;
                // three rows sit at 1, 0 and -1 steps.
                x = -distanceBetweenCards *3f/2f;
                y = distanceBetweenCards;
                for (int i = 1; i < randomizedIndices.Count + 1; i++)
                {
                    cards[i - 1].index = randomizedIndices[i - 1];
                    cards[i - 1].image = selectedSprites[randomizedIndices[i - 1]]; //sprite koji predstavlja kartu
                    cards[i - 1].GetComponent<SpriteRenderer>().sprite = backImage;
                    cards[i - 1].transform.position = new Vector3(x, y);

                    if (i % 4 == 0)
                    {
                        x = -distanceBetweenCards * 3f / 2f;
                        y = y - distanceBetweenCards;
                    }
                    else
                    {
                        x = x + distanceBetweenCards;
                    }
                }
                break;
            case 5:
                x = -distanceBetweenCards;
                y = distanceBetweenCards*3f/2f;
                for (int i = 1; i < randomizedIndices.Count + 1; i++)
                {
                    cards[i - 1].index = randomizedIndices[i - 1];
                    cards[i - 1].image = selectedSprites[randomizedIndices[i - 1]]; //sprite koji predstavlja kartu
                    cards[i - 1].GetComponent<SpriteRenderer>().sprite = backImage;
                    cards[i - 1].transform.position = new Vector3(x, y);

                    if (i % 3 == 0)
                    {
                        x = -distanceBetweenCards;
                        y = y - distanceBetweenCards;
                    }
                    else
                    {
                        x = x + distanceBetweenCards;
                    }
                }
                break;
            case 6:
                x = -distanceBetweenCards * 3f / 2f;
                y = distanceBetweenCards * 3f/2f;
                for (int i = 1; i < randomizedIndices.Count + 1; i++)
                {
                    cards[i - 1].index = randomizedIndices[i - 1];
                    cards[i - 1].image = selectedSprites[randomizedIndices[i - 1]]; //sprite koji predstavlja kartu
                    cards[i - 1].GetComponent<SpriteRenderer>().sprite = backImage;
                    cards[i - 1].transform.position = new Vector3(x, y);

                    if (i % 4 == 0)
                    {
                        x = -distanceBetweenCards*3f/2f;
                        y = y - distanceBetweenCards;
                    }
                    else
                    {
                        x = x + distanceBetweenCards;
                    }
                }
                break;
            case 7:
                x = -distanceBetweenCards * 2f;
                y = distanceBetweenCards * 3f / 2f;
                for (int i = 1; i < randomizedIndices.Count + 1; i++)
                {
                    cards[i - 1].index = randomizedIndices[i - 1];
                    cards[i - 1].image = selectedSprites[randomizedIndices[i - 1]]; //sprite koji predstavlja kartu
                    cards[i - 1].GetComponent<SpriteRenderer>().sprite = backImage;
                    cards[i - 1].transform.position = new Vector3(x, y);

                    if (i % 5 == 0)
                    {
                        x = -distanceBetweenCards * 2f;
                        y = y - distanceBetweenCards;
                    }
                    else
                    {
                        x = x + distanceBetweenCards;
                    }
                }
                break;
            case 8:
                // Five columns from -2 to 2 steps and six rows from 2.5 down to -2.5 steps keep
                // the 30 cards centred.
                x = -distanceBetweenCards * 2f;
                y = distanceBetweenCards * 5f / 2f;
                for (int i = 1; i < randomizedIndices.Count + 1; i++)
                {
                    cards[i - 1].index = randomizedIndices[i - 1];
                    cards[i - 1].image = selectedSprites[randomizedIndices[i - 1]]; //sprite koji predstavlja kartu
                    cards[i - 1].GetComponent<SpriteRenderer>().sprite = backImage;
                    cards[i - 1].transform.position = new Vector3(x, y);

                    if (i % 5 == 0)
                    {
                        x = -distanceBetweenCards * 2f;
                        y = y - distanceBetweenCards;
                    }
                    else
                    {
                        x = x + distanceBetweenCards;
                    }
                }
                break;
            case 9:
                // Six columns from -2.5 to 2.5 steps and five rows from 2 down to -2 steps.
                x = -distanceBetweenCards * 5f / 2f;
                y = distanceBetweenCards * 2f;
                for (int i = 1; i < randomizedIndices.Count + 1; i++)
                {
                    cards[i - 1].index = randomizedIndices[i - 1];
                    cards[i - 1].image = selectedSprites[randomizedIndices[i - 1]]; //sprite koji predstavlja kartu
                    cards[i - 1].GetComponent<SpriteRenderer>().sprite = backImage;
                    cards[i - 1].transform.position = new Vector3(x, y);

                    if (i % 6 == 0)
                    {
                        x = -distanceBetweenCards * 5f / 2f;
                        y = y - distanceBetweenCards;
                    }
                    else
                    {
                        x = x + distanceBetweenCards;
                    }
                }
                break;
            case 10:
                x = -distanceBetweenCards * 5f / 2f;
                y = distanceBetweenCards * 5f / 2f;
                for (int i = 1; i < randomizedIndices.Count + 1; i++)
                {
                    cards[i - 1].index = randomizedIndices[i - 1];
                    cards[i - 1].image = selectedSprites[randomizedIndices[i - 1]]; //sprite koji predstavlja kartu
                    cards[i - 1].GetComponent<SpriteRenderer>().sprite = backImage;
                    cards[i - 1].transform.position = new Vector3(x, y);

                    if (i % 6 == 0)
                    {
                        x = -distanceBetweenCards * 5f / 2f;
                        y = y - distanceBetweenCards;
                    }
                    else
                    {
                        x = x + distanceBetweenCards;
                    }
                }
                break;
            default:
                break;


        }
    }

    /// <summary>
    /// Opens the finished-game popup through MenuManager when a panel is assigned, then shows one
    /// of the four messages picked at random. The message is set whether or not a panel is
    /// assigned.
    /// </summary>
    public void FinishedGame()
    {
        if (finishedGamePanel != null)
        {
            menuManager.GetComponent<MenuManager>().ShowPopUpMenu(finishedGamePanel);
        }

        int r = Random.Range(0, finishMessages.Length);
        finishMessage.text = finishMessages[r];
    }
    /// <summary>
    /// Resets the run to level 1 rather than to the level being played. It resets the statics, puts
    /// the clock back to startingTime (unpaused, time-up flag cleared), re-enables the card scripts
    /// and turns the cards face down, then reloads the active scene.
    /// </summary>
    public void RestartCurrentLevel()
    {
        gamePaused = false;
        pairs = 0;
        levelsPassed = -1;
        currentLevel = 1;
        clickedCards.Clear();
        Timer.instance.SetTime(startingTime);
        Timer.instance.gamePaused = false;
        Timer.instance.gameoverCalled = false;
        // Stops a level build that may still be in its 0.3 second wait before a new one is started
        // below.
        this.StopAllCoroutines();
        
        // Re-enables CardScript on every child of the object named Cards, reversing what Timer
        // does on time-up. An object with that name must exist in the scene.
        Transform transCards = GameObject.Find("Cards").transform;
        for (int i = 0; i<transCards.childCount; i++)
        {
            transCards.GetChild(i).GetComponent<CardScript>().enabled = true;
        }
        TurnAllCardsToBack();
        SetAppropriateLevel();
        gamePaused = false;

        if (clickedCards != null)
        {
            for (int i = 0; i < clickedCards.Count; i++)
            {
                clickedCards[i].turned = false;
            }
        }
        // Reloading runs Awake again on new objects, and the static fields set above carry over
        // into it.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);

    }
    /// <summary>
    /// Clears the done and turned flags on every card in cards, shows the back sprite and resets
    /// rotation to identity.
    /// </summary>
    public void TurnAllCardsToBack()
    {
        for (int i = 0; i < cards.Length; i++)
        {
            cards[i].GetComponent<CardScript>().done = false;
            cards[i].GetComponent<CardScript>().turned = false;
            cards[i].GetComponent<SpriteRenderer>().sprite = backImage;
            cards[i].GetComponent<Transform>().rotation = Quaternion.Euler(0, 0, 0);
        }
    }
    /// <summary>
    /// Runs the level build as a coroutine so it can wait before changing the cards.
    /// </summary>
    public void SetAppropriateLevel()
    {
        StartCoroutine(CreatingLevelCoroutine());


    }
    /// <summary>
    /// Order matters here. The pool is refilled before new sprites are drawn, sprites are drawn
    /// before indices are shuffled, and SetSpritesAndIndicesToCards needs both lists filled for the
    /// same level.
    /// </summary>
    IEnumerator CreatingLevelCoroutine()
    {
        yield return new WaitForSeconds(0.3f); //artificialy extend transiton between levels based on transition animation
        // get back selected sprites into main list
        listOfAllSprites.AddRange(selectedSprites);
        //remove current sprites for next level
        selectedSprites.Clear();
        SelectSpritesForGame();
        RandomizeIndices();
        SetSpritesAndIndicesToCards();
        TurnAllCardsToBack();
        // currentLevel has not been advanced yet, so this is true only when building level 2 or
        // later. Only those builds count as a passed level and earn timeForLevelCompleted.
        if (currentLevel > 1)
        {
            Timer.instance.AddTime(timeForLevelCompleted);
            levelsPassed++;
        }

        hits = 0;
        // For example, 5 pairs at 10 points each plus 2 levels passed at 50 points each shows 150.
        pointsText.text = ((pairs * pointsForPair) + (levelsPassed * pointsForCompletedLevel)).ToString();
        // Capped at 10, so once level 10 is reached, every later build repeats it.
        if (currentLevel < 10)
        {
            currentLevel += 1;
        }
    }
    
    
}
