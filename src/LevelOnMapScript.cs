/*
 * Acts as a level marker on the map. A click plays a sound and, if the marker is not locked,
 * copies the level choice into GameManager and GlobalVariables and loads TransitionScene. The
 * target scene name is passed on through GlobalVariables.SceneToLoad. Map.RefreshMap sets locked.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelOnMapScript : MonoBehaviour, IPointerClickHandler
{
    public int levelToLoad;
    public LevelType levelType;
    public bool locked;
    public int mapLevelNumber;

    public void LoadLevel()
    {
        GameManager.instance.levelNumber = levelToLoad;
        GameManager.instance.levelType = levelType;
        GameManager.instance.mapLevelNumber = mapLevelNumber;
        GlobalVariables.levelLoad = true;
        // Each handled type clears both interstitial flags before the transition scene loads.
        switch (levelType)
        {
            case LevelType.CleaningGarden:
                // Garden scenes add the level number; levelToLoad 3 gives CleaningGarden3, while
                // flower types use one fixed scene name.
                GlobalVariables.SceneToLoad = "CleaningGarden" + levelToLoad.ToString();
                GlobalVariables.showBackInterstitial = false;
                GlobalVariables.showCheckInterstitial = false;
                UnityEngine.SceneManagement.SceneManager.LoadScene("TransitionScene");
                break;
            case LevelType.GardenDecoration:
                GlobalVariables.SceneToLoad = "GardenDecoration" + levelToLoad.ToString();
                GlobalVariables.showBackInterstitial = false;
                GlobalVariables.showCheckInterstitial = false;
                UnityEngine.SceneManagement.SceneManager.LoadScene("TransitionScene");
                break;
            case LevelType.GardeningFlowers:
                GlobalVariables.SceneToLoad = "GardeningFlowers";
                GlobalVariables.showBackInterstitial = false;
                GlobalVariables.showCheckInterstitial = false;
                UnityEngine.SceneManagement.SceneManager.LoadScene("TransitionScene");
                break;
            case LevelType.FlowerShop:
                GlobalVariables.SceneToLoad = "FlowerShop";
                GlobalVariables.showBackInterstitial = false;
                GlobalVariables.showCheckInterstitial = false;
                UnityEngine.SceneManagement.SceneManager.LoadScene("TransitionScene");
                break;
            // An unhandled type still writes the level state but loads no scene.
            default:
                break;
        }
    }

    public void ShowMiniPopUp()
    {
        // mapLevelNumber counts from 1, so level 1 opens child 0 of MiniPopUps, which is found
        // under the marker's grandparent.
        this.transform.parent.parent.Find("MiniPopUps").GetChild(mapLevelNumber - 1).gameObject.SetActive(true);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // The click sound plays even on locked levels.
        SoundManager.Instance.PlaySound(SoundManager.Instance.buttonClick);
        if (!locked)
        {
            LoadLevel();
        }
    }
}
