/*
 * Handles a click on a ribbon choice, using the Inspector-set ribbonSprite rather than this
 * object's Image. An accepted ribbon goes into the Made Ribbon slot of the active basket type, the
 * basket is revealed if hidden and GameManager rechecks completion. Tutorial hints follow, and a
 * rejected ribbon flashes the order's red cover.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class FlowerShopRibbonOnClick : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// Sprite this choice stands for; it is both sent to GameManager for checking and copied into
    /// the Made Ribbon slot.
    /// </summary>
    public Sprite ribbonSprite;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (GameManager.instance.CheckIfCorrectSpriteClicked(ribbonSprite))
        {
            if (GameManager.instance.activeBasketType == BasketType.Type1)
            {
                transform.parent.parent.Find("Made/Type1/Ribbon").gameObject.SetActive(true);
                transform.parent.parent.Find("Made/Type1/Ribbon").GetComponent<Image>().sprite = ribbonSprite;

                if (!GameObject
                    .Find("Canvas")
                    .transform
                    .Find("FlowerShop/AnimationHolder/Body/Made/Type1/Basket")
                    .gameObject
                    .activeSelf)
                {
                    GameObject
                        .Find("Canvas")
                        .transform
                        .Find("FlowerShop/AnimationHolder/Body/Made/Type1/Basket")
                        .gameObject
                        .SetActive(true);
                }

                // Only the Type1 branch reaches this call, matching the tutorial's fixed Type1
                // order. It passes GameManager's levelType to TutorialScript.PlayAnimation before
                // the shared hint logic below runs.
                if (!GlobalVariables.FSTutorialPassed)
                {
                    GameObject.Find("Canvas").transform
                        .Find("FlowerShop/AnimationHolder/Body/Tutorial").GetComponent<TutorialScript>()
                        .PlayAnimation(GameManager.instance.levelType);
                }
            }
            else
            {
                transform.parent.parent.Find("Made/Type2/Ribbon").gameObject.SetActive(true);
                transform.parent.parent.Find("Made/Type2/Ribbon").GetComponent<Image>().sprite = ribbonSprite;

                if (!GameObject
                    .Find("Canvas")
                    .transform
                    .Find("FlowerShop/AnimationHolder/Body/Made/Type2/Basket")
                    .gameObject
                    .activeSelf)
                {
                    GameObject
                        .Find("Canvas")
                        .transform
                        .Find("FlowerShop/AnimationHolder/Body/Made/Type2/Basket")
                        .gameObject
                        .SetActive(true);
                }
            }

            GameManager.instance.CheckIfCreationDone();

            // Tutorial step after the ribbon: while Made Type1 Card is hidden the card hint plays,
            // otherwise TutorialScript checks what is missing. In a Type1 tutorial click, both
            // PlayAnimation and one of these calls run.
            if (!GlobalVariables.FSTutorialPassed)
            {
                if (!transform.parent.parent.Find("Made/Type1/Card")
                    .gameObject.activeSelf)
                {
                    GameObject.Find("Canvas").transform
                        .Find("FlowerShop/AnimationHolder/Body/Tutorial").GetComponent<Animator>()
                        .SetTrigger("card");
                }
                else
                {
                    GameObject.Find("Canvas").transform
                        .Find("FlowerShop/AnimationHolder/Body/Tutorial").GetComponent<TutorialScript>()
                        .FSCheckMissing();
                }
            }
        }
        else
        {
            GameObject.Find("Canvas").transform
                .Find("FlowerShop/AnimationHolder/Body/Order/RedCover").GetComponent<Animator>()
                .SetTrigger("Flash");
        }
    }
}
