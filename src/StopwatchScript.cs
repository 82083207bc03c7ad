/*
 * Counts startingTime down every frame and shows the whole seconds left in timerText. At zero it
 * stops the count; in the fruit-slice mini game it also disables spawning and slicing and checks
 * the points to unlock a level.
 */
using UnityEngine;
using UnityEngine.UI;

public class StopwatchScript : MonoBehaviour
{
    public GameObject longPin;
    public GameObject shortPin;

    public Text timerText;
    public float speed;
    public float startingTime;

    
    public bool countdown;
    /// <summary>
    /// Static, so every instance and other scripts share it; Start resets both values.
    /// </summary>
    public static bool stopTimer;
    public static int finishTime;

   private void Start()
    {
        stopTimer = false;
        finishTime = 0;
    }

    private void Update()
    {
        if(!stopTimer)
        {
            startingTime -= Time.deltaTime;
            // The cast truncates, so with 0.9 seconds left the display shows 0 and the timer ends.
            int seconds = (int)startingTime;
            timerText.text = seconds.ToString();
            if(seconds <= 0)
            {
                TimeUp();
                stopTimer = true;
            }            
        }
    }

    public void TimeUp()
    {
        if(Application.loadedLevelName == "MiniGameFruitSlice")
        {
            GameObject.Find("FruitSpawner").GetComponent<FruitSpawner>().enabled = false;
            GameObject.Find("FruitSliceController").GetComponent<SpriteSlicer2DDemoManager>().enabled = false;

            SpriteSlicer2DDemoManager.instance.UnlockLevelIfEnoughPoints();
        }

    }
}
