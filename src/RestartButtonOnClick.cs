/*
 * On click, plays the button sound, fires the Animator's Pressed trigger, then restarts the level
 * through GameManager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class RestartButtonOnClick : MonoBehaviour,IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        SoundManager.Instance.PlaySound(SoundManager.Instance.buttonClick);
        gameObject.GetComponent<Animator>().SetTrigger("Pressed");
        GameManager.instance.RestartLevel();
    }
}
