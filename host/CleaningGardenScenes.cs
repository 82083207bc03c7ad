// The example host's cleaning garden scenes, CleaningGarden1 and CleaningGarden2, and their data.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Objects of each level: trash, leaves, litter, branches, stains (each with its foam), webs.
    /// </summary>
    private static readonly int[][] cleaningGardenCounts = { new[] { 2, 2, 1, 2, 1, 1 }, new[] { 3, 3, 2, 2, 2, 2 } };

    /// <summary>
    /// Display names of the six kinds, indexed like the columns of cleaningGardenCounts; each
    /// object is named by its kind's name plus its number from 1, e.g. "Branch2".
    /// </summary>
    private static readonly string[] cleaningGardenNames = { "Trash", "Leaves", "Litter", "Branch", "Dirt", "Web" };

    /// <summary>
    /// The TrashType of each kind, in the same order as the names and count columns, so kind index
    /// 4 is Dirt on all three.
    /// </summary>
    private static readonly TrashType[] cleaningGardenTypes =
    {
        TrashType.DraggableTrash, TrashType.Rakeable, TrashType.Broomable, TrashType.Clippable, TrashType.Dirt, TrashType.Dustable
    };

    /// <summary>
    /// Registers one scene per row of counts, named from 1: row 0 becomes CleaningGarden1 and row 1
    /// becomes CleaningGarden2.
    /// </summary>
    private static void RegisterCleaningGarden()
    {
        for (int i = 0; i < cleaningGardenCounts.Length; i++)
        {
            // A fresh copy per pass, so each lambda captures its own level. Capturing i would give
            // both scenes the value after the loop, 2, which is past the last row.
            int level = i;
            Engine.RegisterScene("CleaningGarden" + (level + 1), () => CleaningGarden(level));
        }
    }

    /// <summary>
    /// The level is zero-based here; it selects a row of cleaningGardenCounts and decides whether
    /// the tutorial is shown.
    /// </summary>
    private static void CleaningGarden(int level)
    {
        GameObject canvas = Canvas();
        Obj("DragLimit", canvas).transform.position = new Vector3(540, 1800, 0);
        GameObject body = At(canvas, "CleaningGardenView/AnimationHolder/Body");

        // The Tutorial object is active only on level 0. Hide is set on every other level, so only
        // the first scene plays it.
        TutorialScript tutorial = Add<TutorialScript>(Obj("Tutorial", body, level == 0));
        tutorial.Hide = level != 0;
        // Seven triggers for six kinds: the stain takes two steps, "spray" for Dirt and "wipe" for
        // its Foam, matching the seven instructions in CleaningGardenLevels.
        tutorial.animationTriggersCleaningGarden = new[] { "trash", "rake", "broom", "clip", "spray", "wipe", "dust" };
        Add<Animator>(tutorial.gameObject);
        Add<Animator>(Obj("Sparkles", body));
        Txt(At(body, "HintCloud/Text"));

        GameObject tools = Obj("Tools", body, true, "Tools");
        // Each tool starts inactive. Its x is 100 + 150 times the tool's enum value, so tools
        // never overlap whatever values the enum holds.
        foreach (ToolType type in new[] { ToolType.Rake, ToolType.Broom, ToolType.Clippers, ToolType.CleaningLiquid, ToolType.Sponge, ToolType.Duster })
        {
            GameObject tool = Obj(type.ToString(), tools, false);
            tool.transform.position = new Vector3(100 + 150 * (int)type, 150, 0);
            Add<ToolDrag>(tool).toolType = type;
            Add<Animator>(tool);
            Add<CanvasGroup>(tool);
            Img(tool, type.ToString());
        }

        GameObject removable = Obj("Removable", body, true, "Removable");
        // The level's row gives how many objects of each kind to make; level 0 makes 2 trash, 2
        // leaves, 1 litter, 2 branches, 1 stain and 1 web.
        int[] counts = cleaningGardenCounts[level];
        for (int kind = 0; kind < counts.Length; kind++)
        {
            for (int n = 1; n <= counts[kind]; n++)
            {
                GameObject trash = CleaningGardenTrash(removable, cleaningGardenNames[kind] + n, cleaningGardenTypes[kind], true);
                // Rows by kind and columns by number: the second branch (kind 3, n = 2) sits at
                // (300, 1000).
                trash.transform.position = new Vector3(150 * n, 400 + 200 * kind, 0);
                if (cleaningGardenTypes[kind] == TrashType.Clippable)
                {
                    // Only branches get an Animator, and it starts in state "New State".
                    Add<Animator>(trash).state = "New State";
                }
                if (cleaningGardenTypes[kind] == TrashType.Dirt)
                {
                    // Each stain gets an inactive Foam with the same number at the same spot.
                    // Level 1 therefore has Dirt1, Dirt2, Foam1 and Foam2, and numberOfFoams
                    // equals numberOfStains.
                    CleaningGardenTrash(removable, "Foam" + n, TrashType.Foam, false).transform.position = trash.transform.position;
                }
            }
        }

        GameObject bin = Obj("TrashBin", body);
        bin.transform.position = new Vector3(900, 300, 0);
        Add<TrashBinDrop>(bin);
        Add<Animator>(bin);
        // The bin's "Trash" child gets an Image with no sprite.
        Img(Obj("Trash", bin), null);
        RestartButton(body);
    }

    /// <summary>
    /// An object to clean under Removable, with its hidden "HighLight" sibling.
    /// </summary>
    private static GameObject CleaningGardenTrash(GameObject removable, string name, TrashType type, bool active)
    {
        // The object starts active or not as asked; stains are active, and their foams start
        // hidden.
        GameObject trash = Obj(name, removable, active);
        Add<TrashDrag>(trash).trashType = type;
        Add<TrashCleaning>(trash);
        Add<CanvasGroup>(trash);
        Img(trash, name);
        // The highlight is a sibling under Removable, not a child, named e.g. "Leaves1HighLight",
        // and it always starts inactive.
        Img(Obj(name + "HighLight", removable, false), name + "HighLight");
        return trash;
    }

    /// <summary>
    /// Builds one level's data per row of counts, so the data and the scenes cannot disagree on
    /// numbers. The foam count copies the stain column c[4].
    /// </summary>
    private static CleaningGardenLevel[] CleaningGardenLevels()
    {
        var levels = new CleaningGardenLevel[cleaningGardenCounts.Length];
        for (int i = 0; i < levels.Length; i++)
        {
            int[] c = cleaningGardenCounts[i];
            levels[i] = new CleaningGardenLevel
            {
                numberOfTrash = c[0], numberOfLeaves = c[1], numberOfBroomable = c[2], numberOfBranches = c[3],
                numberOfStains = c[4], numberOfFoams = c[4], numberOfWebs = c[5],
                instructions = new List<string>
                {
                    "把垃圾拖进垃圾桶!", "用耙子把落叶耙走!", "用扫帚把垃圾扫干净!", "用剪刀剪掉枯枝!",
                    "用清洁剂喷洒污渍!", "用海绵擦掉泡沫!", "用掸子掸掉蜘蛛网!"
                }
            };
        }
        return levels;
    }
}
