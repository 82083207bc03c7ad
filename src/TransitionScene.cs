/*
 * An in-between scene that waits 0.4 seconds, queues handlers for the next scene load based on the
 * GlobalVariables flags, and then loads GlobalVariables.SceneToLoad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class TransitionScene : MonoBehaviour {

    void Start()
    {
        StartCoroutine(LoadScene());
    }

    
    IEnumerator LoadScene()
    {
        yield return new WaitForSeconds(0.4f);
        // A back interstitial takes precedence over a check interstitial. Both flags are cleared
        // afterwards, so neither is queued again on a later transition.
        if (GlobalVariables.showBackInterstitial)
        {
            // Subscribing before LoadScene makes the handler run once the next scene has loaded.
            // It uses the MenuManager on this scene's Canvas.
            SceneManager.sceneLoaded += GameObject.Find("Canvas").GetComponent<MenuManager>().ShowBackInterstitial;
            Debug.Log("Dodat ShowBackInterStitial na naredno load-ovanje scene!");
        }
        else if (GlobalVariables.showCheckInterstitial)
        {
            SceneManager.sceneLoaded += GameObject.Find("Canvas").GetComponent<MenuManager>().ShowCheckInterstitial;
            Debug.Log("Dodat ShowCHECKInterStitial na naredno load-ovanje scene!");
        }
        GlobalVariables.showBackInterstitial = false;
        GlobalVariables.showCheckInterstitial = false;
        if (GlobalVariables.levelLoad)
        {
            SceneManager.sceneLoaded += GameManager.instance.onSceneLoaded;
        }
        GlobalVariables.levelLoad = false;
        SceneManager.LoadScene(GlobalVariables.SceneToLoad);
    }
}
