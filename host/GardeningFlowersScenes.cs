// The example host's gardening scene, GardeningFlowers, and its data for levels 1 and 2.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    private static readonly string[] gardenFlowers = { "Rose", "Tulip", "Daisy" };
    private static readonly string[] gardenVegetables = { "Carrot", "Tomato", "Cabbage" };

    private static void RegisterGardeningFlowers()
    {
        Engine.RegisterScene("GardeningFlowers", GardeningFlowers);
    }

    /// <summary>
    /// Canvas/GardeningFlowers/AnimationHolder/Body with the lots, the tools and seed panels, the goal
    /// row, the timer, the character and the tutorial; four lots, so up to level 3.
    /// </summary>
    private static void GardeningFlowers()
    {
        GameObject canvas = Canvas();
        Add<TimerScript>(canvas);
        Obj("DragLimit", canvas).transform.position = new Vector3(0, 1600, 0);
        GameObject body = At(canvas, "GardeningFlowers/AnimationHolder/Body");

        GameObject lots = Obj("Lots", body);
        for (int i = 1; i <= 4; i++)
        {
            GameObject lot = Obj("Lot" + i, lots, false);
            Img(lot, "LotEmpty");
            ChangeLotImage change = Add<ChangeLotImage>(lot);
            change.emptyLotSprite = Art("LotEmpty");
            change.dugLotSprite = Art("LotDug");
            change.rakedLotSprite = Art("LotRaked");
            change.seededLotSprite = Art("LotSeeded");
            change.wateredLotSprite = Art("LotWatered");
            Add<LotDrop>(lot);
            Add<Animator>(Obj("Animation", lot));
        }

        GameObject tools = Obj("Tools", body, tag: "Tools");
        foreach (ToolType type in new[] { ToolType.Showel, ToolType.Rake, ToolType.Water, ToolType.Fertilizer, ToolType.ReapingHook })
        {
            GardenTool(Obj(type.ToString(), tools), type);
        }
        GameObject seedButton = Obj("SeedButton", tools);
        Add<Animator>(seedButton);
        SeedButtonToggle toggle = Add<SeedButtonToggle>(seedButton);
        toggle.seedPanels = new[] { GardenSeedPanel(tools, "SeedsFlowers", gardenFlowers), GardenSeedPanel(tools, "SeedsVegetables", gardenVegetables) };

        GameObject goals = Obj("Goals", body, tag: "GardeningGoal");
        for (int i = 1; i <= 4; i++)
        {
            GameObject goal = Obj("Goal" + i, goals, false);
            Img(Obj("Icon", goal), null);
            Txt(Obj("Count", goal));
        }
        Txt(Obj("Text", Obj("Timer", body, tag: "Timer")));
        Add<Animator>(At(body, "CharacterHolder/AnimationHolder"));
        RestartButton(body);

        GameObject tutorial = Obj("Tutorial", body);
        Add<Animator>(tutorial);
        TutorialScript script = Add<TutorialScript>(tutorial);
        script.animationTriggersCleaningGarden = new string[0];
        script.animationTriggersGardeningFlowers = new[] { "showel", "rake", "seeds", "water", "fertilizer", "reap" };
    }

    /// <summary>
    /// A draggable tool: ToolDrag of its type, Animator, CanvasGroup; a UI object has its RectTransform.
    /// </summary>
    private static ToolDrag GardenTool(GameObject go, ToolType type)
    {
        ToolDrag drag = Add<ToolDrag>(go);
        drag.toolType = type;
        Add<Animator>(go);
        Add<CanvasGroup>(go);
        return drag;
    }

    /// <summary>
    /// A hidden panel of seed tools, each with its grown plant and, as first child, its icon.
    /// </summary>
    private static GameObject GardenSeedPanel(GameObject tools, string name, string[] plants)
    {
        GameObject panel = Obj(name, tools, false);
        foreach (string plant in plants)
        {
            GameObject seed = Obj(plant, panel);
            Img(Obj("Icon", seed), plant + "Icon");
            GardenTool(seed, ToolType.Seeds);
            Add<Seed>(seed).GrownPlantSprite = Art(plant + "Grown");
        }
        return panel;
    }

    /// <summary>
    /// Goals by the seeds' icons: level 1 one rose and one tulip, then two carrots; level 2 more.
    /// </summary>
    private static GardeningFlowersLevel[] GardeningFlowersLevels()
    {
        return new[]
        {
            GardenGoals(new[] { 1, 1 }, new[] { 2 }),
            GardenGoals(new[] { 2, 1, 1 }, new[] { 1, 2, 1 })
        };
    }

    private static GardeningFlowersLevel GardenGoals(int[] flowers, int[] vegetables)
    {
        return new GardeningFlowersLevel
        {
            timesToGrowFlowers = flowers,
            timesToGrowVegetables = vegetables,
            flowersToGrow = gardenFlowers.Take(flowers.Length).Select(p => Art(p + "Icon")).ToList(),
            vegetablesToGrow = gardenVegetables.Take(vegetables.Length).Select(p => Art(p + "Icon")).ToList()
        };
    }

    private static int[] GardeningFlowersTimes()
    {
        return new[] { 90, 120 };
    }
}
