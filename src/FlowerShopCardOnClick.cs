/*
 * Handles a click on a greeting card choice, using the sprite of this object's own Image as the
 * card. An accepted card goes into the Made Card or Card2 slot of the active basket type. The slot
 * is chosen by comparing the card with the Order card slots, so an order asking for the same card
 * twice can be filled by two clicks. The basket is revealed if hidden, GameManager rechecks
 * completion and the tutorial is advanced; a rejected card flashes the red cover.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class FlowerShopCardOnClick : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        if (GameManager.instance.CheckIfCorrectSpriteClicked(gameObject.GetComponent<Image>().sprite))
        {
            if (GameManager.instance.activeBasketType == BasketType.Type1)
            {
                // Order slots hold what the customer asked for and Made slots hold what the player
                // has placed; both are looked up under the same grandparent transform.
                var refOrderCard = transform.parent.parent.Find("Order/Type1/Card");
                var refOrderCard2 = transform.parent.parent.Find("Order/Type1/Card2");

                var refMadeCard = transform.parent.parent.Find("Made/Type1/Card");
                var refMadeCard2 = transform.parent.parent.Find("Made/Type1/Card2");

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

                // Slot choice, traced: with order Card = A and Card2 = A, the first click on A
                // fills only Made Card, because Made Card is not yet active. The second click on A
                // finds Made Card active and Card2 also A, so it fills Card2 and rewrites Card
                // with the same sprite. With Card = A and Card2 = B, a click on B goes straight to
                // Card2.
                if (refOrderCard.GetComponent<Image>().sprite == gameObject.GetComponent<Image>().sprite)
                {
                    if (refMadeCard.gameObject.activeSelf &&
                        refOrderCard2.GetComponent<Image>().sprite == gameObject.GetComponent<Image>().sprite)
                    {
                        refMadeCard2.GetComponent<Image>().sprite = gameObject.GetComponent<Image>().sprite;
                        refMadeCard2.gameObject.SetActive(true);
                    }

                    // Runs whenever the sprite matches the order Card, so a repeat of that card
                    // rewrites Made Card even on the click that also filled Card2.
                    refMadeCard.GetComponent<Image>().sprite = gameObject.GetComponent<Image>().sprite;
                    refMadeCard.gameObject.SetActive(true);
                }
                else
                {
                    // Any accepted card that differs from the order Card is placed in Card2.
                    refMadeCard2.GetComponent<Image>().sprite = gameObject.GetComponent<Image>().sprite;
                    refMadeCard2.gameObject.SetActive(true);
                }
            }
            else
            {
                var refOrderCard = transform.parent.parent.Find("Order/Type2/Card");
                var refOrderCard2 = transform.parent.parent.Find("Order/Type2/Card2");

                var refMadeCard = transform.parent.parent.Find("Made/Type2/Card");
                var refMadeCard2 = transform.parent.parent.Find("Made/Type2/Card2");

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

                // Same slot logic as the Type1 branch, applied to the Type2 paths.
                if (refOrderCard.GetComponent<Image>().sprite == gameObject.GetComponent<Image>().sprite)
                {
                    if (refMadeCard.gameObject.activeSelf &&
                        refOrderCard2.GetComponent<Image>().sprite == gameObject.GetComponent<Image>().sprite)
                    {
                        refMadeCard2.GetComponent<Image>().sprite = gameObject.GetComponent<Image>().sprite;
                        refMadeCard2.gameObject.SetActive(true);
                    }

                    refMadeCard.GetComponent<Image>().sprite = gameObject.GetComponent<Image>().sprite;
                    refMadeCard.gameObject.SetActive(true);
                }
                else
                {
                    refMadeCard2.GetComponent<Image>().sprite = gameObject.GetComponent<Image>().sprite;
                    refMadeCard2.gameObject.SetActive(true);
                }
            }

            GameManager.instance.CheckIfCreationDone();

            // Tutorial hint: until Made Type1 Card2 is showing, the card step is triggered again;
            // once both cards are placed, TutorialScript checks what is still missing.
            if (!GlobalVariables.FSTutorialPassed)
            {
                if (!transform.parent.parent.Find("Made/Type1/Card2")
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
