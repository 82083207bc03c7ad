/*
 * On click, resumes the Canvas timer, empties the basket and asks GameManager for a new order, in
 * that order.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class OrderIconOnClick : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        GameObject.Find("Canvas").GetComponent<TimerScript>().Continue();
        GameManager.instance.ResetBasket();
        GameManager.instance.GenerateOrder();
    }
 
}
