// The example host's flower shop scene, FlowerShop, and its data for levels 1 and 2.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    private static readonly string[] flowerShopParts = { "Basket", "Canvas", "Flowers", "Ribbon", "Card", "Card2" };

    private static void RegisterFlowerShop()
    {
        Engine.RegisterScene("FlowerShop", FlowerShop);
    }

    private static FlowerShopLevel[] FlowerShopLevels()
    {
        return new[] { new FlowerShopLevel { time = 120 }, new FlowerShopLevel { time = 120 } };
    }

    /// <summary>
    /// Three sprites of a kind, e.g. Ribbon1 to Ribbon3.
    /// </summary>
    private static Sprite[] Arts(string kind)
    {
        // Range(1, 3) yields 1, 2 and 3, so Arts("Ribbon") gives Ribbon1, Ribbon2 and Ribbon3.
        // Because Art caches by name, the generator and the option buttons hold the very same
        // Sprite objects.
        return Enumerable.Range(1, 3).Select(i => Art(kind + i)).ToArray();
    }

    /// <summary>
    /// A set of bouquet parts, hidden Images in Made's order, with the given sprites if any.
    /// </summary>
    private static void Parts(GameObject parent, string name, params string[] sprites)
    {
        // Each set is a child of the parent holding six inactive children, one per flowerShopParts
        // entry, in that order.
        GameObject set = Obj(name, parent);
        for (int i = 0; i < flowerShopParts.Length; i++)
        {
            // With sprites given, part i takes sprites[i], so callers pass all six names in
            // flowerShopParts order; with none, every Image is blank.
            Img(Obj(flowerShopParts[i], set, false), sprites.Length > 0 ? sprites[i] : null);
        }
    }

    /// <summary>
    /// An option named after its sprite in a panel right below Body, as the handlers expect.
    /// </summary>
    private static GameObject Option(GameObject body, string panel, Sprite sprite)
    {
        // At creates the panel under Body on its first option and finds it again for the rest, so
        // all options of one kind share one panel.
        GameObject option = Obj(sprite.name, At(body, panel));
        Img(option, sprite.name);
        return option;
    }

    private static void FlowerShop()
    {
        GameObject canvas = Canvas();
        Add<TimerScript>(canvas);
        GameObject body = At(canvas, "FlowerShop/AnimationHolder/Body");
        GameObject order = Obj("Order", body);
        // The generator sits on Order and gets one three-sprite array per part; its baskets are
        // split by BasketType.
        FlowerShopGenerateOrder generator = Add<FlowerShopGenerateOrder>(order);
        generator.type1Baskets = Arts("Type1Basket");
        generator.type2Baskets = Arts("Type2Basket");
        generator.canvases = Arts("Canvas");
        generator.flowers = Arts("Flowers");
        generator.ribbons = Arts("Ribbon");
        generator.cards = Arts("Card");
        // The tutorial order shows these presets.
        Parts(order, "Type1", "Type1Basket1", "Canvas1", "Flowers1", "Ribbon1", "Card1", "Card2");
        // The Type2 order set is left blank, unlike Type1.
        Parts(order, "Type2");
        GameObject icon = Obj("Icon", order);
        Add<OrderIconOnClick>(icon);
        Txt(Obj("Text", icon));
        Add<Animator>(Obj("RedCover", order));
        GameObject made = Obj("Made", body);
        // Made mirrors Order's two sets, so a made bouquet and an order line up part by part.
        Parts(made, "Type1");
        Parts(made, "Type2");

        foreach (BasketType type in new[] { BasketType.Type1, BasketType.Type2 })
        {
            // type + "Basket" forms "Type1Basket" or "Type2Basket". These are the same names the
            // generator received, so Art returns the same sprites.
            foreach (Sprite sprite in Arts(type + "Basket"))
            {
                Add<FlowerShopBasketOnClick>(Option(body, "BasketOptions", sprite)).basketType = type;
            }
        }
        foreach (Sprite sprite in generator.canvases)
        {
            // Canvas and ribbon options are told their sprite, while flowers and card options only
            // carry it as their name and Image.
            Add<FlowerShopCanvasOnClick>(Option(body, "CanvasOptions", sprite)).canvas = sprite;
        }
        foreach (Sprite sprite in generator.flowers)
        {
            Add<FlowerShopFlowersOnClick>(Option(body, "FlowersOptions", sprite));
        }
        foreach (Sprite sprite in generator.ribbons)
        {
            Add<FlowerShopRibbonOnClick>(Option(body, "RibbonOptions", sprite)).ribbonSprite = sprite;
        }
        foreach (Sprite sprite in generator.cards)
        {
            Add<FlowerShopCardOnClick>(Option(body, "CardOptions", sprite));
        }

        // The check button starts hidden.
        Add<FlowerShopCheckButtonClick>(Obj("CheckButton", body, false));
        Add<Animator>(Obj("Sparkles", body));
        GameObject tutorial = Obj("Tutorial", body);
        Add<Animator>(tutorial);
        Add<TutorialScript>(tutorial);
        GameObject character = At(body, "CharacterHolder/AnimationHolder");
        Add<Animator>(character);
        // At makes CharacterHolder/AnimationHolder/Basket once, and both calls add a set under
        // that same object.
        Parts(At(character, "Basket"), "Type1");
        Parts(At(character, "Basket"), "Type2");
        // Timer is tagged "Timer", and its Text child shows the time counted by the TimerScript on
        // the Canvas.
        Txt(Obj("Text", Obj("Timer", body, true, "Timer")));
        RestartButton(body);
    }
}
