/*
 * Lets the player drag loose trash items and returns them to their start unless they are dropped
 * in the bin. Only items of type DraggableTrash begin a drag. Other trash keeps this component
 * just for its trashType, which ToolDrag and TrashCleaning read.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TrashDrag : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    /// <summary>
    /// Static and shared with TrashBinDrop, which hides the item and clears this field on a
    /// successful drop.
    /// </summary>
    public static GameObject trashBeingDragged;
    public TrashType trashType;
    Vector3 startPosition;

    Vector3 dragLimit;

    void Start()
    {
        dragLimit = GameObject.Find("Canvas").transform.Find("DragLimit").position;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (trashType == TrashType.DraggableTrash)
        {
            trashBeingDragged = gameObject;
            startPosition = gameObject.transform.position;
            // Lets the drop raycast reach the bin under the item.
            gameObject.GetComponent<CanvasGroup>().blocksRaycasts = false;
            transform.parent.parent.Find("HintCloud").gameObject.SetActive(false);
            if (!GlobalVariables.CGTutorialPassed)
            {
                transform.parent.parent.Find("Tutorial").GetComponent<TutorialScript>().StopAnimation();
            }
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (trashBeingDragged != null)
        {
            Vector3 localMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Pointer positions at or above DragLimit's y leave the item where it is.
            if (localMousePosition.y < dragLimit.y)
            {
                transform.position = new Vector3(localMousePosition.x, localMousePosition.y, 10f);
            }
            Debug.Log(localMousePosition);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (trashBeingDragged != null)
        {
            // Reached only when the bin did not take the item.
            trashBeingDragged.transform.position = startPosition;
            trashBeingDragged.GetComponent<CanvasGroup>().blocksRaycasts = true;
            trashBeingDragged = null;
        }
    }
}
