/*
 * Lets UI events pause or resume GameManager's level timer.
 */
using UnityEngine;

public class TimerScript : MonoBehaviour {

    public void StopTimer()
    {
        GameManager.instance.StopTimerCoroutine();
    }

    public void Continue()
    {
        GameManager.instance.StartTimer();
    }
}
