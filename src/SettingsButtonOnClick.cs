/*
 * Each click on this button toggles the home screen's settings panel, firing its Animator's Open
 * or Close trigger in turn.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SettingsButtonOnClick : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// Starts false, so the first click opens; it tracks only clicks on this button.
    /// </summary>
    private bool opened; 
    
    public void OnPointerClick(PointerEventData eventData)
    {
        if (!opened)
        {
            GameObject.Find("Canvas").transform.Find("Home/AnimationHolder/Body/SettingsPanel").GetComponent<Animator>().SetTrigger("Open");
            opened = true;
        }
        else
        {
            GameObject.Find("Canvas").transform.Find("Home/AnimationHolder/Body/SettingsPanel").GetComponent<Animator>().SetTrigger("Close");
            opened = false;
        }
    }
}
