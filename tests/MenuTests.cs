/*
 * Checks menus through host commands. One test uses the back key in a level and the dialog back to
 * the map, with and without ads. The other turns sound off, then starts the program again and
 * checks that the saved choice is read back.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    private const string Body = "Canvas/Home/AnimationHolder/Body/";

    [Fact]
    public void BackKeyInALevelAndTheDialogsWayBackToTheMap()
    {
        OpenLevel(3);
        Run("key Escape");
        // In a level, Escape opens the back-to-map dialog.
        Assert.True(Get<Menu>("Canvas/PopUps/PopUpDialogBackToMap").IsOpen);

        string printed = Run("send Canvas MenuManager.BackToMap", "wait 1");
        Assert.Equal("Map", Application.loadedLevelName);
        // Leaving a level this way logs an interstitial with the back-button ID.
        Assert.Contains("log: SDKManager: ShowInterstitial " + GlobalVariables.BackInterStitialID, printed);
        int timer = GameManager.instance.timer;
        printed = Run("wait 3");
        // Once back on the map, the level timer no longer counts, and no time-up pop-up or error
        // follows.
        Assert.Equal(timer, GameManager.instance.timer);
        Assert.DoesNotContain("error", printed);
        Assert.False(Host.Find("Canvas/PopUps/PopUpTimeUp").activeSelf);

        // removeAds is static, so it is set back right after the run to keep it out of later
        // tests.
        GlobalVariables.removeAds = true;
        printed = Run("click " + Levels + "Level3", "wait 1", "send Canvas MenuManager.BackToMap", "wait 1");
        GlobalVariables.removeAds = false;
        Assert.Equal("Map", Application.loadedLevelName);
        Assert.DoesNotContain("ShowInterstitial", printed);
    }

    [Fact]
    public void SoundSettingIsSavedAndReadBack()
    {
        Run("load Home", "click " + Body + "SettingsButton", "send SoundManager SoundManager.ToggleSound", "click " + Body + "PlayButton");
        // Only the Open trigger was set on the settings panel, and no click sound played with
        // sound off.
        Assert.Equal(new[] { "Open" }, Get<Animator>(Body + "SettingsPanel").triggers);
        Assert.Equal(0, Get<AudioSource>("SoundManager/buttonClick").plays);

        // A new run of the program starts from the defaults, then reads the saved choice.
        SoundManager.soundOn = 1;
        // The fresh start reads the saved sound setting and overrides the value of 1 set just
        // before it.
        StartHost();
        Run("load Home", "click " + Body + "PlayButton");
        Assert.Equal(0, SoundManager.soundOn);
        Assert.Equal(1, SoundManager.musicOn);
        Assert.Equal(0, Get<AudioSource>("SoundManager/buttonClick").plays);

        // Turning sound back on makes the next click play.
        Run("send SoundManager SoundManager.ToggleSound", "click " + Body + "PlayButton");
        Assert.Equal(1, Get<AudioSource>("SoundManager/buttonClick").plays);
    }
}
