/*
 * Counts the game clock down from MemoryGameManager.startingTime and shows it as minutes:seconds
 * in a Text on the same object. It starts paused; MemoryGameManager unpauses it, adds time per
 * level and resets it on restart through the static instance. When minutes drops below zero, it
 * disables CardScript on every child of the Cards object, sets MemoryGameManager.gamePaused and
 * opens the time-up popup, once per run.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    public Text timer; //reference to Text component object

    public int minutes;
    public float seconds = 20;
    /// <summary>
    /// Counts down from 100 at 100 units per second, so one second is taken off each time it runs
    /// out.
    /// </summary>
    private float miliseconds = 0;
    string secondsString;
    string milisecondsString;
    /// <summary>
    /// Keeps the time-up handling to a single run; RestartCurrentLevel clears it.
    /// </summary>
    public bool gameoverCalled;
    public bool gamePaused = true;

    public static Timer instance;
    private void Awake()
    {
        timer = GetComponent<Text>(); //get reference to Text component
        gameoverCalled = false;
        gamePaused = true;
        seconds = MemoryGameManager.startingTime % 60;
        // Casts before dividing: 1000 gives 16 minutes, with 40 left in seconds.
        minutes = (int)MemoryGameManager.startingTime / 60;
        timer.text = minutes.ToString() + ":" + (seconds < 10 ? "0" : "") + seconds.ToString();
        instance = this;
    }
    /// <summary>
    /// Only seconds grows, so the added time is counted off before the next minute is taken.
    /// </summary>
    public void AddTime(float sec)
    {
        seconds += sec;
    }
    public void SetTime(float sec)
    {
        seconds = sec % 60;
        minutes = (int)sec / 60;
    }
    private void Update()
    {
        if (!gamePaused)
        {
            if (miliseconds <= 0 )            
            { 
                // At 0 seconds a minute is borrowed, so 0:00 becomes -1:59 one second later, which
                // triggers the time-up branch below.
                if (seconds <= 0)
                {
                    minutes--;
                    seconds = 59;
                }
                else if (seconds >= 0)
                {
                    seconds--;
                }
                miliseconds = 100;
            }
            miliseconds -= Time.deltaTime * 100;

            if (seconds < 10)
            {
                secondsString = "0" + seconds.ToString();
            }
            else
            {
                secondsString = seconds.ToString();
            }
            // Turns the text red, keeping its current alpha, only in the last five seconds of the
            // final minute.
            if (seconds < 5 && minutes < 1)//ako je manje od pet sekundi, i ako je minuta manje od 1 znaci vrijeme nam ide u minus
            {
                Color warningColor = GetComponent<Text>().color;
                warningColor.r = 1f;
                warningColor.g = 0f;
                warningColor.b = 0f;
                GetComponent<Text>().color = warningColor; //font je crven prilikom zadnjih pet sekundi
            }
            else
            {
                Color normalColor = GetComponent<Text>().color;
                normalColor.r = 1f;
                normalColor.g = 1f;
                normalColor.b = 1f;
                GetComponent<Text>().color = normalColor;
            }

            if (miliseconds < 10) 
            {
                int milisekunde = (int)miliseconds;
                milisecondsString = "0" + milisekunde.ToString();
            }
            else
            {
                int milisekunde = (int)miliseconds;
                milisecondsString = milisekunde.ToString();
            }
            if (minutes >= 0)
            {              
                timer.text = (minutes.ToString() + ":" + secondsString);
            }
            else
            {
                // A negative minute shows as 0:00 instead of the borrowed -1:59.
                timer.text = "0:00";
                if (!gameoverCalled)
                {
                    gameoverCalled = true;
                    Transform transCards = GameObject.Find("Cards").transform;
                    for (int i = 0; i < transCards.childCount; i++)
                    {
                        transCards.GetChild(i).GetComponent<CardScript>().enabled = false;
                    }
                    MemoryGameManager.gamePaused = true;

                    GameObject.Find("Canvas").GetComponent<MenuManager>().ShowPopUpMenu(GameObject.Find("Canvas").transform.Find("PopUps/PopUpTimeUp").gameObject);
                }


            }
        }

    }
}
