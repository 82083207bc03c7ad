using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Click handler for a basket option; the clicked Image's own sprite is what gets placed. Choosing
/// a basket of the other type moves what was made into the basket set of that type.
/// </summary>
public class FlowerShopBasketOnClick : MonoBehaviour, IPointerClickHandler
{
    public BasketType basketType;

    public void OnPointerClick(PointerEventData eventData)
    {
        // Any basket chosen takes what was made; only the one the order asks for is placed.
        GameManager.instance.ChangeBasket(basketType);
        Sprite sprite = GetComponent<Image>().sprite;
        if (GameManager.instance.CheckIfCorrectSpriteClicked(sprite))
        {

            // Made/Type1 or Made/Type2, named after the basket type.
            Transform basket = transform.parent.parent.Find("Made/" + basketType + "/Basket");
            basket.gameObject.SetActive(true);
            basket.GetComponent<Image>().sprite = sprite;

            GameManager.instance.CheckIfCreationDone();

            if (!GlobalVariables.FSTutorialPassed)
            {
                // After the basket the tutorial points to the canvas unless one is already placed.
                if (!transform.parent.parent.Find("Made/Type1/Canvas").gameObject.activeSelf)
                {
                    GameObject.Find("Canvas").transform
                        .Find("FlowerShop/AnimationHolder/Body/Tutorial").GetComponent<Animator>()
                        .SetTrigger("canvas");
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
