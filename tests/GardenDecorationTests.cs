/*
 * Opens decoration levels from the map, swaps garden items and checks what is saved to preferences
 * and shown again after a fresh start. Each test gets its own temporary working folder, and
 * Dispose restores the old folder before deleting the new one. The picture test takes a
 * screenshot, checks that the interface is hidden while it is taken, then answers the save dialog.
 * On yes the file moves from the private folder under persistentDataPath to GardenPictures in the
 * working folder, and on no it is deleted.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The garden decoration levels, played from the map; the album folder is relative to the working
/// folder off Android, so each test runs in a temporary one.
/// </summary>
public class GardenDecorationTests : GameTest, IDisposable
{
    private const string Body = "Canvas/GardenDecoration/AnimationHolder/Body/";
    private readonly string cwd = Directory.GetCurrentDirectory();
    /// <summary>
    /// CreateTempSubdirectory makes a new uniquely named folder for every test instance.
    /// </summary>
    private readonly string folder = Directory.CreateTempSubdirectory("decoration").FullName;

    public GardenDecorationTests()
    {
        Directory.SetCurrentDirectory(folder);
    }

    /// <summary>
    /// Because the class lists IDisposable again, this method, and not GameTest.Dispose, is the one
    /// the interface call reaches, so it must call base.Dispose itself.
    /// </summary>
    public new void Dispose()
    {
        // The old working folder is restored first, so the temporary one is no longer the working
        // folder when it is deleted.
        Directory.SetCurrentDirectory(cwd);
        Directory.Delete(folder, true);
        base.Dispose();
    }

    private static string[] Shown()
    {
        // Returns the sprite names of the Garden's children in the order they appear, one name per
        // item.
        return Host.Find(Body + "Garden").transform.Cast<Transform>().Select(t => t.GetComponent<Image>().sprite.name).ToArray();
    }

    [Fact]
    public void DecorateSaveAndRestore()
    {
        OpenLevel(2);
        Assert.Equal(new[] { "GD1Bench3", "GD1Fountain3", "GD1Lamp3" }, Shown());
        // Starting from GD1Bench3, two clicks on Bench leave GD1Bench2 showing.
        Run("click " + Body + "UI/ChangeButtons/Bench", "click " + Body + "UI/ChangeButtons/Bench");
        Assert.Equal("GD1Bench2", Shown()[0]);
        Run("click " + Body + "UI/RestartButton", "click " + Body + "UI/ChangeButtons/Fountain",
            "send GameManager GameManager.SaveDecorationToPrefs", "click " + Body + "UI/ChangeButtons/Fountain");
        Assert.Equal(new[] { "GD1Bench3", "GD1Fountain2", "GD1Lamp3" }, Shown());
        // The saved value is one number per garden item, each followed by a comma.
        Assert.Equal("2,0,2,", PlayerPrefs.GetString("GD1"));
        Run("click " + Body + "UI/RestartButton");
        Assert.Equal(new[] { "GD1Bench3", "GD1Fountain1", "GD1Lamp3" }, Shown());

        // Escape leaves the level for the map, and level 2 shows as finished there.
        Run("key Escape", "wait 0.1");
        Assert.Equal("Map", SceneManager.GetActiveScene().name);
        Assert.True(Host.Find(Levels + "Level2/Finished").activeSelf);
        // The fresh start rebuilds every object and reads preferences again, and the garden comes
        // back as it was after the last restart.
        StartHost();
        OpenLevel(2);
        Assert.Equal(new[] { "GD1Bench3", "GD1Fountain1", "GD1Lamp3" }, Shown());
    }

    [Fact]
    public void PictureGoesToAlbumOrIsDeleted()
    {
        OpenLevel(6);
        // Pictures first land in this private folder before the dialog decides what happens to
        // them.
        string privateFolder = Path.Combine(Application.persistentDataPath, "GardenPictures");
        // At 0.2 seconds the interface is still hidden for the capture; by 0.6 seconds it is back
        // and the dialog shows the picture.
        Run("send ScreenShot ScreenShot.ScreenShotStart", "wait 0.2");
        Assert.False(Host.Find(Body + "UI").activeSelf);
        Run("wait 0.4");
        Assert.True(Host.Find(Body + "UI").activeSelf);
        Assert.True(Host.Find("Canvas/DialogSavePicture").activeSelf);
        Assert.NotNull(Get<RawImage>("Canvas/DialogSavePicture/Picture").texture);
        Assert.Single(Directory.GetFiles(privateFolder));

        Run("send Canvas/DialogSavePicture/YesButton DialogBackPressResult.SetResult true");
        Assert.False(Host.Find("Canvas/DialogSavePicture").activeSelf);
        Assert.Empty(Directory.GetFiles(privateFolder));
        // A relative path, so the album is the GardenPictures folder inside this test's working
        // folder.
        byte[] png = File.ReadAllBytes(Directory.GetFiles("GardenPictures").Single());
        // These are the PNG signature followed by the IHDR chunk's length, 13, and its type. In
        // PNG the next two big-endian integers are the width and the height.
        Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82 }, png[..16]);
        Assert.Equal(Screen.width, BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)));
        Assert.Equal(Screen.height, BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)));

        // Answering no deletes the new picture and leaves the one album file from before.
        Run("send ScreenShot ScreenShot.ScreenShotStart", "wait 0.6", "send Canvas/DialogSavePicture/NoButton DialogBackPressResult.SetResult false");
        Assert.Empty(Directory.GetFiles(privateFolder));
        Assert.Single(Directory.GetFiles("GardenPictures"));
    }
}
