// Test helpers: each test starts a new run of the game with empty saved progress.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
    readonly string prefsFile = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N") + ".txt");

    protected Play()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
        EngineHost.Reset();
        UnityEngine.Random.InitState(1);
        Scenes.RegisterAll();
    }

    public void Dispose()
    {
        EngineHost.Reset();
        if (File.Exists(prefsFile)) File.Delete(prefsFile);
    }

    // Starts the game as the start does: the menu, one frame.
    protected void StartGame()
    {
        EngineHost.LoadScene("Menu");
        EngineHost.Frame();
    }

    protected static void Click(string name)
    {
        Assert.Null(EngineHost.Click(name));
        EngineHost.Frame();
    }

    // Clicks, then lets the menu panels slide into place.
    protected static void Open(string name)
    {
        Click(name);
        EngineHost.RunSeconds(0.5f);
    }

    protected static string Screen() { return EngineHost.Describe(); }
}
