/*
 * Plays the button click sound, adds an alert sound when GameManager reports two or more flower
 * shop orders, then hands the check itself to GameManager.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FlowerShopCheckButtonClick : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        SoundManager.Instance.PlaySound(SoundManager.Instance.buttonClick);

        if (GameManager.instance.numberOfFlowerShopOrders > 1)
        {
            SoundManager.Instance.PlaySound(SoundManager.Instance.alert);
        }

        GameManager.instance.CheckButtonClick();
    }
}
