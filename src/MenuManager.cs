using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// On each scene's Canvas: shows its pop-ups and holds the ways out of the scene that the pop-ups'
/// buttons call.
/// </summary>
public class MenuManager : MonoBehaviour
{
    public void ShowPopUpMenu(GameObject popUp)
    {
        popUp.SetActive(true);
        popUp.GetComponent<Menu>().IsOpen = true;
        SoundManager.Instance.PlaySound(SoundManager.Instance.popUp);
    }

    public void ShowPopUpMessage(string title, string message)
    {
        transform.Find("PopUps/PopUpMessage/Title").GetComponent<Text>().text = title;
        ShowPopUpMessageCustomMessageText(message);
    }

    /// <summary>
    /// Keeps the title the pop-up already has.
    /// </summary>
    public void ShowPopUpMessageCustomMessageText(string message)
    {
        transform.Find("PopUps/PopUpMessage/Message").GetComponent<Text>().text = message;
        ShowPopUpMenu(transform.Find("PopUps/PopUpMessage").gameObject);
    }

    /// <summary>
    /// sceneLoaded handler: runs once, on the next scene load.
    /// </summary>
    public void ShowBackInterstitial(Scene scene, LoadSceneMode mode)
    {
        SceneManager.sceneLoaded -= ShowBackInterstitial;
        if (!GlobalVariables.removeAds)
        {
            FindObjectOfType<SDKManager>().ShowInterstitial(GlobalVariables.BackInterStitialID);
        }
    }

    /// <summary>
    /// sceneLoaded handler: runs once, on the next scene load.
    /// </summary>
    public void ShowCheckInterstitial(Scene scene, LoadSceneMode mode)
    {
        SceneManager.sceneLoaded -= ShowCheckInterstitial;
        if (!GlobalVariables.removeAds)
        {
            FindObjectOfType<SDKManager>().ShowInterstitial(GlobalVariables.CheckInterStitialID);
        }
    }

    public void LoadScene(string name)
    {
        SceneManager.LoadScene(name);
    }

    /// <summary>
    /// Leaves the level unfinished: as FinishLevel does, the level loader is taken off sceneLoaded
    /// and the countdown stopped, so the map's load does not rerun the level.
    /// </summary>
    public void BackToMap()
    {
        GlobalVariables.showBackInterstitial = true;
        GlobalVariables.SceneToLoad = "Map";
        SceneManager.sceneLoaded -= GameManager.instance.onSceneLoaded;
        GameManager.instance.StopTimerCoroutine();
        SceneManager.LoadScene("TransitionScene");
    }

    /// <summary>
    /// From the level-complete pop-up; FinishLevel has already taken the level loader off.
    /// </summary>
    public void ContinueToMap()
    {
        GlobalVariables.showCheckInterstitial = true;
        GlobalVariables.SceneToLoad = "Map";
        SceneManager.LoadScene("TransitionScene");
    }
}
