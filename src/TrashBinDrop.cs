/*
 * Accepts draggable trash dropped on the bin. It plays the drop sound, records a Hand action with
 * GameManager, and shows the item's sprite on the bin's first child. It then hides the item and
 * triggers the bin's trashDrop animation.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TrashBinDrop : MonoBehaviour, IDropHandler {
    public void OnDrop(PointerEventData eventData)
    {
        Debug.Log("OnDropTrashBin");
        // The drop only reaches the bin because TrashDrag turns off raycast blocking on the
        // dragged item.
        if (TrashDrag.trashBeingDragged != null)
        {
            if(TrashDrag.trashBeingDragged.GetComponent<TrashDrag>().trashType == TrashType.DraggableTrash)
            {
                SoundManager.Instance.PlaySound(SoundManager.Instance.trashDropSound);
                GameManager.instance.RegisterAction(ToolType.Hand);
                transform.GetChild(0).GetComponent<Image>().sprite = TrashDrag.trashBeingDragged.gameObject.GetComponent<Image>().sprite;
                TrashDrag.trashBeingDragged.gameObject.SetActive(false);
                // Cleared here so TrashDrag.OnEndDrag, which Unity's input module calls after the
                // drop, does not move the hidden item back.
                TrashDrag.trashBeingDragged = null;
                gameObject.GetComponent<Animator>().SetTrigger("trashDrop");
            }
            
        }
    }
}
