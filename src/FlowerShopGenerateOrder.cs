/*
 * Builds a new customer order. It resets GameManager's order, sets both the order type and basket
 * type on GameManager, then shows and fills the Order Type1 or Type2 slots that the click handlers
 * later compare against. Outside the tutorial a coin flip picks the basket type, the level decides
 * how many parts the order has, and each sprite is drawn at random from its array. In the tutorial
 * the order is fixed to Type1 with every slot shown, and the sprites are left as they are already
 * set in the scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class FlowerShopGenerateOrder : MonoBehaviour
{
    /// <summary>
    /// Sprite pools set in the Inspector. Every pool that the chosen level reaches must be
    /// non-empty: Random.Range(0, 0) returns 0, and index 0 would then be out of range.
    /// </summary>
    public Sprite[] type1Baskets;
    public Sprite[] type2Baskets;
    public Sprite[] ribbons;
    public Sprite[] flowers;
    public Sprite[] canvases;
    public Sprite[] cards;

    public void GenerateOrder(int level)
    {
        GameManager.instance.ResetOrder();

        // Integer Random.Range excludes its upper bound, so order is 0 or 1. It is drawn even in
        // the tutorial but is only read in the else branch.
        int order = UnityEngine.Random.Range(0, 2);

        // Tutorial order: always Type1 with all six slots shown regardless of level, which is why
        // the tutorial checks in the click handlers look only at Type1 paths.
        if (!GlobalVariables.FSTutorialPassed)
        {
            var refType1 = GameObject.Find("Canvas").transform.Find("FlowerShop/AnimationHolder/Body/Order/Type1");

            GameManager.instance.activeOrderType = BasketType.Type1;
            GameManager.instance.activeBasketType = BasketType.Type1;

            refType1.gameObject.SetActive(true);
            refType1.Find("Basket").gameObject.SetActive(true);
            refType1.Find("Canvas").gameObject.SetActive(true);
            refType1.Find("Flowers").gameObject.SetActive(true);
            refType1.Find("Ribbon").gameObject.SetActive(true);
            refType1.Find("Card").gameObject.SetActive(true);
            refType1.Find("Card2").gameObject.SetActive(true);

            if (!GlobalVariables.FSTutorialPassed)
            {
                // Starts the tutorial hint chain at the basket step.
                GameObject.Find("Canvas").transform
                    .Find("FlowerShop/AnimationHolder/Body/Tutorial").GetComponent<Animator>().SetTrigger("basket");
            }
        }
        else
        {
            if (order == 0)
            {
                GameManager.instance.activeOrderType = BasketType.Type1;
                GameManager.instance.activeBasketType = BasketType.Type1;

                var refType1 = GameObject.Find("Canvas").transform.Find("FlowerShop/AnimationHolder/Body/Order/Type1");

                refType1.gameObject.SetActive(true);

                refType1.Find("Basket").gameObject.SetActive(true);
                refType1.Find("Basket").GetComponent<Image>().sprite =
                    type1Baskets[UnityEngine.Random.Range(0, type1Baskets.Length)];

                refType1.Find("Canvas").gameObject.SetActive(true);
                refType1.Find("Canvas").GetComponent<Image>().sprite =
                    canvases[UnityEngine.Random.Range(0, canvases.Length)];

                refType1.Find("Flowers").gameObject.SetActive(true);
                refType1.Find("Flowers").GetComponent<Image>().sprite =
                    flowers[UnityEngine.Random.Range(0, flowers.Length)];

                // Parts grow with level: level 1 gives basket, canvas and flowers; level 2 adds a
                // ribbon; level 3 adds a Card; level 4 or higher adds Card2 as well. Levels below
                // 1 still get the first three parts.
                if (level >= 2)
                {
                    refType1.Find("Ribbon").gameObject.SetActive(true);
                    refType1.Find("Ribbon").GetComponent<Image>().sprite =
                        ribbons[UnityEngine.Random.Range(0, ribbons.Length)];
                }

                if (level >= 3)
                {
                    refType1.Find("Card").gameObject.SetActive(true);
                    refType1.Find("Card").GetComponent<Image>().sprite =
                        cards[UnityEngine.Random.Range(0, cards.Length)];
                }

                // Card2 is drawn independently of Card, so both can show the same sprite; the card
                // click handler allows for that by filling Card2 on a second click of the same
                // card.
                if (level >= 4)
                {
                    refType1.Find("Card2").gameObject.SetActive(true);
                    refType1.Find("Card2").GetComponent<Image>().sprite =
                        cards[UnityEngine.Random.Range(0, cards.Length)];
                }
            }
            else
            {
                // The Type2 branch mirrors Type1 but draws the basket from type2Baskets and fills
                // the Order Type2 subtree.
                GameManager.instance.activeOrderType = BasketType.Type2;
                GameManager.instance.activeBasketType = BasketType.Type2;

                var refType2 = GameObject.Find("Canvas").transform.Find("FlowerShop/AnimationHolder/Body/Order/Type2");

                refType2.gameObject.SetActive(true);

                refType2.Find("Basket").gameObject.SetActive(true);
                refType2.Find("Basket").GetComponent<Image>().sprite =
                    type2Baskets[UnityEngine.Random.Range(0, type2Baskets.Length)];

                refType2.Find("Canvas").gameObject.SetActive(true);
                refType2.Find("Canvas").GetComponent<Image>().sprite =
                    canvases[UnityEngine.Random.Range(0, canvases.Length)];

                refType2.Find("Flowers").gameObject.SetActive(true);
                refType2.Find("Flowers").GetComponent<Image>().sprite =
                    flowers[UnityEngine.Random.Range(0, flowers.Length)];

                if (level >= 2)
                {
                    refType2.Find("Ribbon").gameObject.SetActive(true);
                    refType2.Find("Ribbon").GetComponent<Image>().sprite =
                        ribbons[UnityEngine.Random.Range(0, ribbons.Length)];
                }

                if (level >= 3)
                {
                    refType2.Find("Card").gameObject.SetActive(true);
                    refType2.Find("Card").GetComponent<Image>().sprite =
                        cards[UnityEngine.Random.Range(0, cards.Length)];
                }

                if (level >= 4)
                {
                    refType2.Find("Card2").gameObject.SetActive(true);
                    refType2.Find("Card2").GetComponent<Image>().sprite =
                        cards[UnityEngine.Random.Range(0, cards.Length)];
                }
            }
        }
    }
}
