/*
 * Plays the shared button-click sound through SoundManager whenever this object is clicked.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PlayButtonSound : MonoBehaviour,IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        SoundManager.Instance.PlaySound(SoundManager.Instance.buttonClick);
    }
}
