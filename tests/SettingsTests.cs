using UnityEngine;
using Xunit;

public class SettingsTests : GameTest
{
    private const string Body = "Canvas/Home/AnimationHolder/Body/";

    [Fact]
    public void SoundSettingIsSavedAndReadBack()
    {
        Run("load Home", "click " + Body + "SettingsButton", "send SoundManager SoundManager.ToggleSound", "click " + Body + "PlayButton");
        Assert.Equal(new[] { "Open" }, Get<Animator>(Body + "SettingsPanel").triggers);
        Assert.Equal(0, Get<AudioSource>("SoundManager/buttonClick").plays);

        // A new run of the program starts from the defaults, then reads the saved choice.
        SoundManager.soundOn = 1;
        StartHost();
        Run("load Home", "click " + Body + "PlayButton");
        Assert.Equal(0, SoundManager.soundOn);
        Assert.Equal(1, SoundManager.musicOn);
        Assert.Equal(0, Get<AudioSource>("SoundManager/buttonClick").plays);

        Run("send SoundManager SoundManager.ToggleSound", "click " + Body + "PlayButton");
        Assert.Equal(1, Get<AudioSource>("SoundManager/buttonClick").plays);
    }
}
