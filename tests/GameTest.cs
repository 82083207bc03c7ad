using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game's state is static, as in Unity: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game through the host, with its preferences in a fresh temporary folder.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected const string Levels = "Canvas/MapMenu/AnimationHolder/Body/Scroll View/Viewport/Map/Levels/";

    private readonly StringWriter output = new StringWriter();
    private readonly string dataPath = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid());
    protected Host host;

    protected GameTest()
    {
        Application.persistentDataPath = dataPath;
        UnityEngine.Random.InitState(7);
        StartHost();
    }

    /// <summary>
    /// A new start of the program: every object made again, the preferences read from the file.
    /// </summary>
    protected void StartHost()
    {
        host = new Host(output);
        host.Start();
    }

    /// <summary>
    /// Runs host commands and returns what they printed.
    /// </summary>
    protected string Run(params string[] commands)
    {
        int start = output.GetStringBuilder().Length;
        foreach (string command in commands)
        {
            host.Execute(command);
        }
        return output.ToString().Substring(start);
    }

    /// <summary>
    /// From Intro through Splash and Home to the map.
    /// </summary>
    protected string OpenMap()
    {
        return Run("send Intro IntroLoading.LoadSpashScreen", "load Home", "send Canvas MenuManager.LoadScene Map");
    }

    /// <summary>
    /// From the start to the level at map level n, unlocked as if the levels before were played.
    /// </summary>
    protected string OpenLevel(int mapLevel)
    {
        return OpenMap() + Run("send GameManager GameManager.UnlockLevel " + mapLevel, "load Map",
            "click " + Levels + "Level" + mapLevel, "wait 1");
    }

    protected static T Get<T>(string path)
    {
        return Host.Find(path).GetComponent<T>();
    }

    public void Dispose()
    {
        if (Directory.Exists(dataPath))
        {
            Directory.Delete(dataPath, true);
        }
    }
}
