/*
 * Handles a click on one canvas choice in the flower shop. When GameManager accepts the configured
 * sprite, it shows that sprite in the Made canvas slot of the active basket type, makes sure that
 * basket is visible and asks GameManager to recheck whether the creation is complete. During the
 * tutorial it then steers the tutorial to its next hint. A rejected sprite flashes the order's red
 * cover instead.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class FlowerShopCanvasOnClick : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// Sprite this choice stands for. It is both the value sent to GameManager for checking and the
    /// sprite copied into the Made slot, so the Image on this object is never read.
    /// </summary>
    public Sprite canvas;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (GameManager.instance.CheckIfCorrectSpriteClicked(canvas))
        {
            // activeBasketType picks which of the two Made subtrees receives the canvas; the two
            // branches differ only in the Type1 or Type2 path.
            if (GameManager.instance.activeBasketType == BasketType.Type1)
            {
                transform.parent.parent.Find("Made/Type1/Canvas").gameObject.SetActive(true);
                transform.parent.parent.Find("Made/Type1/Canvas").GetComponent<Image>().sprite = canvas;

                // The basket is turned on only while it is still hidden, so whichever part is
                // placed first also reveals the basket.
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
                transform.parent.parent.Find("Made/Type2/Canvas").gameObject.SetActive(true);
                transform.parent.parent.Find("Made/Type2/Canvas").GetComponent<Image>().sprite = canvas;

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

            // Tutorial orders are always Type1 (see GenerateOrder), so the Type1 Flowers slot
            // decides the next hint: while it is empty the flowers step is triggered, otherwise
            // TutorialScript looks for what is missing.
            if (!GlobalVariables.FSTutorialPassed)
            {
                if (!transform.parent.parent.Find("Made/Type1/Flowers")
                    .gameObject.activeSelf)
                {
                    GameObject.Find("Canvas").transform
                        .Find("FlowerShop/AnimationHolder/Body/Tutorial").GetComponent<Animator>()
                        .SetTrigger("flowers");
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
