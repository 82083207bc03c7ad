/*
 * Makes a garden lot a drop target for dragged tools. A drop counts only when the tool's type
 * equals the lot's ChangeLotImage.expectedToolType and no earlier drop is still being processed.
 * The coroutine then plays the matching animation trigger and sound, waits one second, and has
 * ChangeLotImage update the lot. canDrop stays false for that whole second, so drops that arrive
 * meanwhile are ignored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class LotDrop : MonoBehaviour, IDropHandler
{
    /// <summary>
    /// Holds the tool captured at drop time, so the coroutine reads that tool and not whatever
    /// ToolDrag.toolBeingDragged holds a second later.
    /// </summary>
    private GameObject toolDragged;
    private bool canDrop = true;

    public void OnDrop(PointerEventData eventData)
    {
        if (ToolDrag.toolBeingDragged != null)
        {
            if (ToolDrag.toolBeingDragged.GetComponent<ToolDrag>().toolType == this.gameObject.GetComponent<ChangeLotImage>().expectedToolType)
            {
                if (canDrop)
                {
                    canDrop = false;
                    toolDragged = ToolDrag.toolBeingDragged;
                    // Stopping by string name matches only coroutines that were started with the
                    // same string name.
                    StopCoroutine("GardeningFlowersAnimationAndChangeImage");
                    StartCoroutine("GardeningFlowersAnimationAndChangeImage");
                }
            }
        }
    }

    private IEnumerator GardeningFlowersAnimationAndChangeImage()
    {
        switch (this.gameObject.GetComponent<ChangeLotImage>().expectedToolType)
        {
            case ToolType.Showel:
                this.transform.Find("Animation").GetComponent<Animator>().SetTrigger("shovel");
                SoundManager.Instance.PlaySound(SoundManager.Instance.shoveling);
                break;
            case ToolType.Rake:
                this.transform.Find("Animation").GetComponent<Animator>().SetTrigger("rake");
                SoundManager.Instance.PlaySound(SoundManager.Instance.raking);
                break;
            case ToolType.Water:
                this.transform.Find("Animation").GetComponent<Animator>().SetTrigger("water");
                SoundManager.Instance.PlaySound(SoundManager.Instance.watering);
                break;
            // Seeds set the animation trigger without playing a sound.
            case ToolType.Seeds:
                this.transform.Find("Animation").GetComponent<Animator>().SetTrigger("seed");
                break;
            case ToolType.Fertilizer:
                this.transform.Find("Animation").GetComponent<Animator>().SetTrigger("fertilize");
                SoundManager.Instance.PlaySound(SoundManager.Instance.fertilizing);
                break;
            case ToolType.ReapingHook:
                this.transform.Find("Animation").GetComponent<Animator>().SetTrigger("reap");
                SoundManager.Instance.PlaySound(SoundManager.Instance.reaping);
                break;
            default:
                break;
        }
        yield return new WaitForSeconds(1.0f);
        // ChangeImage runs before expectedToolType changes, so it still sees the tool just used.
        this.gameObject.GetComponent<ChangeLotImage>().ChangeImage();
        // The shovel step is the only one whose next expected tool is set here, and it is set to
        // Rake.
        if (this.gameObject.GetComponent<ChangeLotImage>().expectedToolType == ToolType.Showel)
        {
            this.gameObject.GetComponent<ChangeLotImage>().expectedToolType = ToolType.Rake;
        }
        // Sowing copies the grown plant sprite from the Seed component, and the seed icon from the
        // Image on the tool's first child.
        if (toolDragged.GetComponent<ToolDrag>().toolType == ToolType.Seeds)
        {
            this.gameObject.GetComponent<ChangeLotImage>().fullGrownPlantSprite = toolDragged.GetComponent<Seed>().GrownPlantSprite;
            this.gameObject.GetComponent<ChangeLotImage>().fullGrownPlantSeedSprite = toolDragged.transform.GetChild(0).GetComponent<Image>().sprite;
        }

        if (toolDragged.GetComponent<ToolDrag>().toolType == ToolType.ReapingHook)
        {
            this.gameObject.GetComponent<ChangeLotImage>().CollectPlantProduct();
        }
        // Reopens the lot for the next drop only after every step above has finished.
        canDrop = true;
    }
}
