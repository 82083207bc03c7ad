/*
 * Runs one card of the memory game. A click flips the card face up and adds it to the static list
 * MemoryGameManager.clickedCards, which takes at most two cards. The second click starts a
 * half-second check that compares the two cards' index values. A mismatch flips both cards back; a
 * match marks them done, raises the static hits and pairs counters, redraws the score and, at some
 * hit counts, advances or unlocks a level. Either outcome clears the list so new clicks are
 * accepted.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CardScript : MonoBehaviour
{
    private Animator anim;

    public Sprite image;
    /// <summary>
    /// Two cards form a pair only when their index values are equal.
    /// </summary>
    public int index;
    /// <summary>
    /// Set once the card is matched, after which clicks on it are ignored for good.
    /// </summary>
    public bool done;
    /// <summary>
    /// Set on click and cleared on a mismatch, so a face-up card cannot be added to clickedCards
    /// twice.
    /// </summary>
    public bool turned;
    /// <summary>
    /// Handle of the pending check started from this card, kept so a new check stops the old one
    /// first.
    /// </summary>
    public Coroutine checkCards;

    private void Start()
    {
        this.GetComponent<SpriteRenderer>().sprite = MemoryGameManager.memoryGameManager.backImage;
        anim = this.GetComponent<Animator>();
        turned = false;
        done = false;
    }

    private void OnMouseDown()
    {
        Debug.Log("Memory game klik na karticu!");
        // A click counts only when neither pause flag is set, fewer than two cards are face up,
        // and this card is neither matched nor already turned.
        if (!MemoryGameManager.gamePaused && MemoryGameManager.clickedCards.Count < 2 && !done && !turned && !Timer.instance.gamePaused)
        {
            MemoryGameManager.clickedCards.Add(this);
            anim.Play("TurnFront");
            turned = true;
            // The first card of a pair waits; only the second click starts the comparison.
            if (MemoryGameManager.clickedCards.Count == 2)
            {
                if (checkCards != null)
                {
                    StopCoroutine(checkCards);
                }
                checkCards = StartCoroutine(CheckCards());
            }
        }
    }

    public void TurnToImage()
    {
        this.GetComponent<SpriteRenderer>().sprite = image;
    }

    public void TurnToBack()
    {
        this.GetComponent<SpriteRenderer>().sprite = MemoryGameManager.memoryGameManager.backImage;
    }

    /// <summary>
    /// Clears the sprite and returns the animator to its idle state.
    /// </summary>
    public void Paired()
    {
        this.GetComponent<SpriteRenderer>().sprite = null;
        this.GetComponent<Animator>().Play("CardIdle");
    }

    private IEnumerator CheckCards()
    {
        // The delay leaves both faces visible for a moment before the result is shown.
        yield return new WaitForSeconds(0.5f);
        if (MemoryGameManager.clickedCards[0].index != MemoryGameManager.clickedCards[1].index)
        {
            MemoryGameManager.clickedCards[0].gameObject.GetComponent<Animator>().Play("TurnBack");
            MemoryGameManager.clickedCards[1].gameObject.GetComponent<Animator>().Play("TurnBack");
            MemoryGameManager.clickedCards[0].GetComponent<CardScript>().turned = false;
            MemoryGameManager.clickedCards[1].GetComponent<CardScript>().turned = false;
            // Emptying the list lets the player pick a new pair.
            MemoryGameManager.clickedCards.Clear();
        }
        else
        {
            MemoryGameManager.clickedCards[0].done = true;
            MemoryGameManager.clickedCards[0].gameObject.GetComponent<Animator>().Play("DoneAnimation");
            MemoryGameManager.clickedCards[1].done = true;
            MemoryGameManager.clickedCards[1].gameObject.GetComponent<Animator>().Play("DoneAnimation");
            MemoryGameManager.clickedCards.Clear();
            MemoryGameManager.hits++;
            MemoryGameManager.pairs++;
            // Score is pairs times pointsForPair plus levelsPassed times pointsForCompletedLevel;
            // for example, 3 pairs at 10 and 1 level at 50 give 80.
            MemoryGameManager.memoryGameManager.pointsText.text = ((MemoryGameManager.pairs * MemoryGameManager.memoryGameManager.pointsForPair) + (MemoryGameManager.levelsPassed * MemoryGameManager.memoryGameManager.pointsForCompletedLevel)).ToString(); ;

            // hits counts matches across levels, and each case acts only when currentLevel - 1 is
            // one of its listed values; for example, the second hit while currentLevel is 2 calls
            // SetAppropriateLevel.
            switch (MemoryGameManager.hits)
            {
                case 2:
                    if (MemoryGameManager.currentLevel - 1 == 1)
                    {
                        MemoryGameManager.memoryGameManager.SetAppropriateLevel();
                    }
                    break;
                case 3:
                    if (MemoryGameManager.currentLevel - 1 == 2 || MemoryGameManager.currentLevel - 1 == 3)
                    {
                        MemoryGameManager.memoryGameManager.SetAppropriateLevel();
                    }
                    break;
                case 6:
                    if (MemoryGameManager.currentLevel - 1 == 4 || MemoryGameManager.currentLevel - 1 == 5)
                    {
                        MemoryGameManager.memoryGameManager.SetAppropriateLevel();
                    }
                    break;
                case 8:
                    if (MemoryGameManager.currentLevel - 1 == 6)
                    {
                        GameManager.instance.UnlockLevel(MemoryGameManager.levelToUnlock);
                        // Pausing the timer also blocks card clicks, because OnMouseDown checks
                        // Timer.instance.gamePaused.
                        Timer.instance.gamePaused = true;
                        GameObject.Find("Canvas").GetComponent<MenuManager>().ShowPopUpMessage("恭喜过关!", "关卡解锁成功!");
                        MemoryGameManager.memoryGameManager.SetAppropriateLevel();
                    }
                    break;
                case 10:
                    if (MemoryGameManager.currentLevel - 1 == 6 || MemoryGameManager.currentLevel - 1 == 7)
                    {
                        GameManager.instance.UnlockLevel(MemoryGameManager.levelToUnlock);
                        Timer.instance.gamePaused = true;
                        GameObject.Find("Canvas").GetComponent<MenuManager>().ShowPopUpMessageCustomMessageText("关卡解锁成功！");
                    }
                    break;
                default:
                    break;
            }
        }

    }

}
