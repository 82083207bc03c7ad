// The example host's garden decoration scenes, GardenDecoration1 and GardenDecoration2, and their data.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    private static void RegisterGardenDecoration()
    {
        // The level number goes into the sprite names; level 1 decorates three objects and level 2
        // decorates four.
        Engine.RegisterScene("GardenDecoration1", () => GardenDecoration(1, "Bench", "Fountain", "Lamp"));
        Engine.RegisterScene("GardenDecoration2", () => GardenDecoration(2, "Gazebo", "Pond", "Fence", "Swing"));
    }

    private static GardenDecorationLevel[] GardenDecorationLevels()
    {
        // Two levels, each starting with an empty list of sprite indexes.
        return new[] { new GardenDecorationLevel { indexesOfSprites = new List<int>() }, new GardenDecorationLevel { indexesOfSprites = new List<int>() } };
    }

    /// <summary>
    /// A decoration scene: each decoration of the garden shows one of three images, changed by its
    /// button under UI/ChangeButtons; the picture's ScreenShot and the dialog that saves it.
    /// </summary>
    private static void GardenDecoration(int level, params string[] decorations)
    {
        GameObject canvas = Canvas();
        GameObject body = At(canvas, "GardenDecoration/AnimationHolder/Body");
        GameObject garden = Obj("Garden", body);
        GameObject ui = Obj("UI", body);
        // tag is passed by name, skipping active, so the button row stays active.
        GameObject buttons = Obj("ChangeButtons", ui, tag: "ChangeButtons");
        foreach (string name in decorations)
        {
            // Each decoration's button goes under ChangeButtons, and a same-named object under
            // Garden holds its picture.
            ChangeDecoration change = Add<ChangeDecoration>(Obj(name, buttons));
            Img(change.gameObject, "ChangeButton");
            change.images = new Sprite[3];
            for (int i = 0; i < 3; i++)
            {
                // Sprite names join the level, the decoration and 1 to 3, e.g. GD1Bench1 to
                // GD1Bench3 for level 1.
                change.images[i] = Art("GD" + level + name + (i + 1));
            }
            change.image = Img(Obj(name, garden), null);
            // The garden first shows the third image, index 2.
            change.image.sprite = change.images[2];
        }
        RestartButton(ui);
        Img(Obj("SaveButton", ui), "SaveButton");
        Img(Obj("PictureButton", ui), "PictureButton");

        // ScreenShot and the dialog manager are root objects outside the Canvas.
        Add<ScreenShot>(Obj("ScreenShot")).directory = "GardenPictures";
        // The dialog starts inactive; the manager is handed the dialog, its title Text and its
        // RawImage.
        GameObject dialog = Obj("DialogSavePicture", canvas, false);
        DialogSavePictureManager manager = Add<DialogSavePictureManager>(Obj("DialogSavePictureManager"));
        manager.dialog = dialog;
        manager.title = Txt(Obj("Title", dialog));
        manager.picture = Add<RawImage>(Obj("Picture", dialog));
        foreach (string button in new[] { "YesButton", "NoButton" })
        {
            // YesButton and NoButton each get a DialogBackPressResult.
            Add<DialogBackPressResult>(Obj(button, dialog));
        }
    }
}
