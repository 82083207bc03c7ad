/*
 * Removes a piece of garden trash when the matching tool is dragged over it. The tool's type, read
 * from the static ToolDrag.toolBeingDragged, picks the trash type it can clean, the tool's
 * animation trigger and the sound; nothing happens if the trash's TrashDrag type differs. Most
 * trash fades out over several passes and is hidden with its highlight once transparent, and
 * clippable trash also plays a clip animation. Dirt instead shows its foam and disappears after
 * CleanDirt's one-second pause. Each finished item is reported to GameManager.RegisterAction.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections;
using System.Text.RegularExpressions;

public class TrashCleaning : MonoBehaviour, IPointerEnterHandler {
    
    public void OnPointerEnter(PointerEventData eventData)
    {
        Animator animToolBeingDragged = null, clippedAnim = null;
        AudioSource audioSource = null;

        // Fires on every pointer entry, including plain hovering with no tool, which is ignored.
        if (ToolDrag.toolBeingDragged != null)
        {
            animToolBeingDragged = ToolDrag.toolBeingDragged.GetComponent<Animator>();
        }

        string animation = "";
        if (ToolDrag.toolBeingDragged != null)
        {
            // Tools outside the switch keep DraggableTrash, an empty animation name and no sound.
            TrashType draggableTypeNeeded = TrashType.DraggableTrash;
            switch (ToolDrag.toolBeingDragged.GetComponent<ToolDrag>().toolType)
            {
                case ToolType.Broom:
                    draggableTypeNeeded = TrashType.Broomable;
                    animation = "broom";
                    audioSource = SoundManager.Instance.brooming;
                    break;
                case ToolType.Rake:
                    draggableTypeNeeded = TrashType.Rakeable;
                    animation = "rake";
                    audioSource = SoundManager.Instance.raking;
                    break;
                case ToolType.Clippers:
                    draggableTypeNeeded = TrashType.Clippable;
                    animation = "clip";
                    audioSource = SoundManager.Instance.clipping;
                    break;
                case ToolType.CleaningLiquid:
                    draggableTypeNeeded = TrashType.Dirt;
                    animation = "spray";
                    audioSource = SoundManager.Instance.spraying;
                    break;
                // The duster has no sound; PlaySound skips the null source.
                case ToolType.Duster:
                    draggableTypeNeeded = TrashType.Dustable;
                    animation = "dust";
                    break;
                case ToolType.Sponge:
                    draggableTypeNeeded = TrashType.Foam;
                    animation = "wipe";
                    audioSource = SoundManager.Instance.wiping;
                    break;
            }
            
            if(draggableTypeNeeded == gameObject.GetComponent<TrashDrag>().trashType)
            {
                SoundManager.Instance.PlaySound(audioSource);
                if (draggableTypeNeeded != TrashType.Dirt)
                {
                    if(draggableTypeNeeded == TrashType.Clippable)
                    {
                        clippedAnim = gameObject.GetComponent<Animator>();

                        if (animToolBeingDragged != null)
                        {
                            // The trigger carries the first run of digits in the scene name, e.g.
                            // scene Level3 gives clipped3.
                            string currentLevelNumber = Regex.Match(SceneManager.GetActiveScene().name, @"\d+").Value;
                            clippedAnim.SetTrigger("clipped" + currentLevelNumber);
                        }

                        // Runs on the tool's ToolDrag so the type swap lasts 0.5 seconds after
                        // this entry.
                        ToolDrag.toolBeingDragged.GetComponent<ToolDrag>().StartCoroutine(ToolDrag.DisableClippingForSeconds(0.5f));
                        gameObject.transform.parent.Find(gameObject.name + "HighLight").gameObject.SetActive(false);
                    }
                    Color color = gameObject.GetComponent<Image>().color;
                    Color highlightCol = gameObject.transform.parent.Find(gameObject.name + "HighLight").gameObject.GetComponent<Image>().color;
                    // Each entry while the item is visible lowers its alpha by 0.35 and its
                    // highlight's by 0.2. Alpha 1.0 goes to 0.65, 0.30, then −0.05, so three
                    // passes remove a fully opaque item.
                    if (color.a > 0)
                    {
                        highlightCol.a -= 0.2f;
                        color.a -= 0.35f;
                        if (animToolBeingDragged != null)
                        {
                            animToolBeingDragged.SetTrigger(animation);
                        }
                    }
                    // Color is a struct, so the changed copies must be written back to take
                    // effect.
                    gameObject.GetComponent<Image>().color = color;
                    gameObject.transform.parent.Find(gameObject.name + "HighLight").gameObject.GetComponent<Image>().color = highlightCol;
                    if (color.a <= 0)
                    {
                        // Registered under the tool's type, but as Clippers for clippables, whose
                        // tool DisableClippingForSeconds has just changed to Seeds.
                        GameManager.instance.RegisterAction(draggableTypeNeeded == TrashType.Clippable ? ToolType.Clippers : ToolDrag.toolBeingDragged.GetComponent<ToolDrag>().toolType);
                        gameObject.transform.parent.Find(gameObject.name + "HighLight").gameObject.SetActive(false);
                        gameObject.SetActive(false);
                    }
                }
                else
                {
                    if(animToolBeingDragged != null)
                    {
                        animToolBeingDragged.SetTrigger(animation);
                    }
                    
                    // Shows the foam whose number matches the dirt's name, e.g. Dirt2 shows Foam2,
                    // under the object tagged Removable.
                    GameObject.FindGameObjectWithTag("Removable").transform.Find("Foam" + Regex.Match(transform.name, @"\d+").Value).gameObject.SetActive(true);
                    
                    // The dirt is hidden and counted only after the one-second wait, not on entry.
                    StartCoroutine(CleanDirt(1.0f));
                }
            }
        }
    }

    /// <summary>
    /// Disables the tool's ToolDrag for sec, then re-enables it, returns it to
    /// ToolDrag.startPosition, hides the dirt and records a CleaningLiquid action. toolBeingDragged
    /// is read again after the wait, so it must still refer to the tool then.
    /// </summary>
    public IEnumerator CleanDirt(float sec)
    {
        ToolDrag.toolBeingDragged.GetComponent<ToolDrag>().enabled = false;
        yield return new WaitForSeconds(sec);
        ToolDrag.toolBeingDragged.GetComponent<ToolDrag>().enabled = true;
        ToolDrag.toolBeingDragged.GetComponent<RectTransform>().position = ToolDrag.startPosition;
        gameObject.SetActive(false);
        GameManager.instance.RegisterAction(ToolType.CleaningLiquid);
    }
}
