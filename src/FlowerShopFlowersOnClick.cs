/*
 * Handles a click on a flower choice, taking the sprite from this object's Image. When GameManager
 * accepts it, the sprite is shown in the Made Flowers slot of the active basket type, the basket
 * is revealed if hidden and completion is rechecked. During the tutorial the next hint is chosen,
 * and a rejected flower flashes the order's red cover.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class FlowerShopFlowersOnClick : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        if (GameManager.instance.CheckIfCorrectSpriteClicked(gameObject.GetComponent<Image>().sprite))
        {
            if (GameManager.instance.activeBasketType == BasketType.Type1)
            {
                // Placing flowers again replaces the earlier sprite in the same slot, so the
                // player can change the choice.
                transform.parent.parent.Find("Made/Type1/Flowers").gameObject.SetActive(true);
                transform.parent.parent.Find("Made/Type1/Flowers").GetComponent<Image>().sprite =
                    transform.GetComponent<Image>().sprite;

                // The basket slot is activated only while hidden, so this branch never toggles a
                // basket that is already showing.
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
            }
            else
            {
                transform.parent.parent.Find("Made/Type2/Flowers").gameObject.SetActive(true);
                transform.parent.parent.Find("Made/Type2/Flowers").GetComponent<Image>().sprite =
                    transform.GetComponent<Image>().sprite;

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

            // Tutorial hints chain through the click handlers: basket from GenerateOrder, flowers
            // from the canvas click, ribbon here and card from the ribbon click. The ribbon hint
            // plays while Made Type1 Ribbon is hidden; otherwise TutorialScript checks what is
            // missing.
            if (!GlobalVariables.FSTutorialPassed)
            {
                if (!transform.parent.parent.Find("Made/Type1/Ribbon")
                    .gameObject.activeSelf)
                {
                    GameObject.Find("Canvas").transform
                        .Find("FlowerShop/AnimationHolder/Body/Tutorial").GetComponent<Animator>()
                        .SetTrigger("ribbon");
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
