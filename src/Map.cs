/*
 * Paints each level marker under the map's Levels container from GlobalVariables. Locked levels
 * get the locked sprite and ignore clicks. The next level to play gets its own sprite and other
 * unlocked levels get the played sprite. Finished levels hide their first two children and show
 * the third.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Map : MonoBehaviour
{
    public Sprite lockedSprite;
    public Sprite nextToPlaySprite;
    public Sprite playedSprite;

    private void Start()
    {
        RefreshMap();
    }

    public void RefreshMap()
    {
        Transform levels = GameObject.Find("Canvas").transform.Find("MapMenu/AnimationHolder/Body/Scroll View/Viewport/Map/Levels");
        // Level numbers count from 1 while child indices count from 0, so level i is child i - 1;
        // this assumes the child order matches the level order.
        for (int i = 1; i <= levels.childCount; i++)
        {
            if (!GlobalVariables.unlockedLevels.Contains(i))
            {
                levels.GetChild(i - 1).GetChild(1).GetComponent<Image>().sprite = lockedSprite;
                levels.GetChild(i - 1).GetComponent<LevelOnMapScript>().locked = true;
            }
            else
            {
                levels.GetChild(i - 1).GetComponent<LevelOnMapScript>().locked = false;
                if (GlobalVariables.nextToPlay == i)
                {
                    levels.GetChild(i - 1).GetChild(1).GetComponent<Image>().sprite = nextToPlaySprite;
                }
                else
                {
                    levels.GetChild(i - 1).GetChild(1).GetComponent<Image>().sprite = playedSprite;
                }
                // For a finished level, children 0 and 1 are hidden and child 2 is shown, which
                // hides the sprite that was just set.
                if (GlobalVariables.finishedLevels.Contains(i))
                {
                    levels.GetChild(i - 1).GetChild(0).gameObject.SetActive(false);
                    levels.GetChild(i - 1).GetChild(1).gameObject.SetActive(false);
                    levels.GetChild(i - 1).GetChild(2).gameObject.SetActive(true);
                }
            }    
        }
    }
}
