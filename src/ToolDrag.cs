/*
 * Drags a cleaning or gardening tool across the screen and returns it to its start when released.
 * The dragged object, its start position and a dragging flag are static, so TrashCleaning and
 * other scripts can read which tool is active while the pointer crosses trash. On drag start in
 * garden-cleaning levels it highlights every active trash item the tool can remove, and on drag
 * end it hides those highlights again. DisableClippingForSeconds briefly changes the dragged
 * clippers' type so one pass does not clip repeatedly.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class ToolDrag : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    
    /// <summary>
    /// Static, so one tool is tracked at a time; it is set on drag start and cleared on drag end.
    /// </summary>
    public static GameObject toolBeingDragged;
    [HideInInspector]
    public Animator anim;
    public ToolType toolType;
    public static Vector3 startPosition;
    public static bool dragging;

    /// <summary>
    /// World position of the Canvas child DragLimit; only its y is used, as the upper bound for
    /// dragging.
    /// </summary>
    public Vector3 dragLimit;

    void Start()
    {
        dragLimit = GameObject.Find("Canvas").transform.Find("DragLimit").position;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        toolBeingDragged = gameObject;
        startPosition = transform.position;
        // Lets raycasts pass through the tool so the trash beneath it receives pointer-enter
        // events.
        gameObject.GetComponent<CanvasGroup>().blocksRaycasts = false;
        anim = toolBeingDragged.GetComponent<Animator>();
        dragging = true;

        if (GameManager.instance.levelType == LevelType.CleaningGarden)
        {
            transform.parent.parent.Find("HintCloud").gameObject.SetActive(false);
            if (!GlobalVariables.CGTutorialPassed)
            {
                transform.parent.parent.Find("Tutorial").GetComponent<TutorialScript>().StopAnimation();
            }
            // Tools outside the switch, such as Hand or Seeds, keep DraggableTrash, so dragging
            // them highlights draggable trash.
            TrashType type = TrashType.DraggableTrash;
            ToolType toolType = toolBeingDragged.GetComponent<ToolDrag>().toolType;
            switch (toolType)
            {
                case ToolType.Broom:
                    type = TrashType.Broomable;
                    break;
                case ToolType.Rake:
                    type = TrashType.Rakeable;
                    break;
                case ToolType.Clippers:
                    type = TrashType.Clippable;
                    break;
                case ToolType.CleaningLiquid:
                    type = TrashType.Dirt;
                    break;
                case ToolType.Duster:
                    type = TrashType.Dustable;
                    break;
                case ToolType.Sponge:
                    type = TrashType.Foam;
                    break;
            }
            foreach (Transform trash in GameObject.Find("Removable").transform)
            {
                if (trash.GetComponent<TrashDrag>() != null
                    && trash.GetComponent<TrashDrag>().trashType == type && trash.gameObject.activeSelf)
                {
                    // A highlight is a sibling named after the trash plus HighLight, e.g.
                    // Trash1HighLight for Trash1; trash without one is skipped.
                    if (trash.parent.Find(trash.gameObject.name + "HighLight") != null)
                    {
                        if (type == TrashType.Clippable)
                        {
                            // Clippable trash is highlighted only while its Animator is still in
                            // the default New State, so items already playing a clip animation are
                            // left unhighlighted.
                            if (trash.gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("New State"))
                            {
                                trash.parent.Find(trash.gameObject.name + "HighLight").gameObject.SetActive(true);
                            }
                        }
                        else
                        {
                            trash.parent.Find(trash.gameObject.name + "HighLight").gameObject.SetActive(true);
                        }
                    }
                }
            }
        }
        if (GameManager.instance.levelType == LevelType.GardeningFlowers)
        {
            if (toolType == ToolType.Showel || toolType == ToolType.ReapingHook)
            {
                transform.parent.parent.Find("Tutorial").GetComponent<TutorialScript>().StopAnimation();
            }
        }
        if (GameManager.instance.levelType == LevelType.GardeningFlowers && toolType != ToolType.Seeds)
        {
            // Moves the tool to the end of its siblings so it draws over them while dragged; Seeds
            // keep their order.
            transform.SetAsLastSibling();
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        Vector3 MousePosition = Input.mousePosition;
        // This raw pointer position stays in place if the adjusted position below falls past the
        // limit.
        toolBeingDragged.transform.position = MousePosition;

        // The offset is one third of the tool's rect height, scaled from a 1080-pixel reference
        // height to the screen: a height of 300 on a 720-pixel screen gives 100 / 1080 × 720 ≈
        // 66.7 pixels.
        float pixelToMove = ((gameObject.transform.GetComponent<RectTransform>().rect.height / 3) / 1080f) * Screen.height;

        // Broom, rake and shovel are raised by the offset; clippers, duster, liquid and seeds are
        // lowered by twice it; other tools get no vertical shift. Every tool is then shifted left
        // by the offset.
        if (toolType == ToolType.Broom || toolType == ToolType.Rake || toolType == ToolType.Showel)
        {
            MousePosition.y += pixelToMove;
        }

        else if (toolType == ToolType.Clippers || toolType == ToolType.Duster || toolType == ToolType.CleaningLiquid || toolType == ToolType.Seeds) 
        {
            MousePosition.y -= pixelToMove * 2;
        }

        MousePosition.x -= pixelToMove;
        
        Vector3 localMousePosition = Camera.main.ScreenToWorldPoint(MousePosition);
        // Fixed depth of 10 for every dragged tool.
        localMousePosition.z = 10f;
        if(localMousePosition.y < dragLimit.y)
        {
            toolBeingDragged.transform.position = localMousePosition;
        }
        Debug.Log("233");
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (GameManager.instance.levelType == LevelType.CleaningGarden)
        {
            transform.parent.parent.Find("HintCloud").gameObject.SetActive(true);
        }
        gameObject.GetComponent<CanvasGroup>().blocksRaycasts = true;
        if (SceneManager.GetActiveScene().name.Contains("CleaningGarden"))
        {
            ToolType toolType = toolBeingDragged.GetComponent<ToolDrag>().toolType;
            switch (toolType)
            {
                case ToolType.Broom:
                    break;
                case ToolType.Rake:
                    break;
                case ToolType.CleaningLiquid:
                    break;
                case ToolType.Sponge:
                    break;
                case ToolType.Clippers:
                    break;
                case ToolType.Duster:
                    break;
            }
            // Hides every highlight child of Removable, whichever tool was dragged.
            foreach (Transform trash in GameObject.Find("Removable").transform)
            {
                if (trash.name.Contains("HighLight"))
                {
                    trash.gameObject.SetActive(false);
                }
            }
        }

        // dragging is set by OnBeginDrag, so a normally started drag snaps back whether or not
        // trash was cleaned.
        if (dragging)
        {
            toolBeingDragged.transform.position = startPosition;
        }
        toolBeingDragged = null;
        dragging = false;
        anim = null;
    }

    /// <summary>
    /// Captures the object before waiting because the static field can be cleared or replaced by
    /// another drag within sec. The restore always sets Clippers, so it suits only clipper tools.
    /// While the type is Seeds, TrashCleaning no longer matches Clippable trash.
    /// </summary>
    public static IEnumerator DisableClippingForSeconds(float sec)
    {
        GameObject toolwasbeingDragged = toolBeingDragged;
        toolBeingDragged.GetComponent<ToolDrag>().toolType = ToolType.Seeds;
        yield return new WaitForSeconds(sec);
        toolwasbeingDragged.GetComponent<ToolDrag>().toolType = ToolType.Clippers;
    }
}
