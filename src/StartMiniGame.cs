/*
 * Starts the chosen mini-game for a level button, then flips and saves the stored type so the next
 * start plays the other game. The level to unlock is the grandparent's sibling index plus one.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

// Script responsible for starting the mini-game
public class StartMiniGame : MonoBehaviour, IPointerClickHandler
{
    public static MiniGameType miniGameType;

    public void OnPointerClick(PointerEventData eventData)
    {
        SoundManager.Instance.PlaySound(SoundManager.Instance.buttonClick);
        if (miniGameType == MiniGameType.Memory)
        {
            // Integer Random.Range excludes its max, so any of the six times can be picked.
            int[] arr = {90, 100, 110, 120, 130, 140};
            MemoryGameManager.startingTime = arr[Random.Range(0,arr.Length)];

            MemoryGameManager.levelToUnlock = transform.parent.parent.GetSiblingIndex() + 1;
            MemoryGameManager.currentLevel = 1;
            miniGameType = MiniGameType.FruitSlice;
            GlobalVariables.SaveMiniGameType();

            SceneManager.LoadScene("MemoryGame");
        }
        else
        {
            SpriteSlicer2DDemoManager.levelToUnlock = transform.parent.parent.GetSiblingIndex() + 1;
            // The entry index is the sibling index minus four, so index 5 reads entry 1.
            SpriteSlicer2DDemoManager.pointsToScore = GameManager.instance.miniGamesLevelUnlock[transform.parent.parent.GetSiblingIndex() - 4].pointsToScore;
            
            miniGameType = MiniGameType.Memory;
            GlobalVariables.SaveMiniGameType();
            SceneManager.LoadScene("MiniGameFruitSlice");
        }
    }
}
