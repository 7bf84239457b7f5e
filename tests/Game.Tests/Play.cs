// Test helpers: each test starts a new run of the game with empty saved progress.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
    readonly string prefsFile = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N") + ".txt");

    // The game's static fields as a new run of the game starts them.
    static readonly List<KeyValuePair<FieldInfo, object>> statics = typeof(Constants).Assembly.GetTypes()
        .Where(t => !t.ContainsGenericParameters)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .Select(f => new KeyValuePair<FieldInfo, object>(f, f.GetValue(null))).ToList();

    protected Play()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
        EngineHost.Reset();
        foreach (KeyValuePair<FieldInfo, object> field in statics) field.Key.SetValue(null, field.Value);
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

    // Starts level n as the menu does (the Menu first, for the SceneSpawnManager and
    // LeaderBoardManager it keeps; the level selected, the gameplay scene loaded), then presses
    // Continue on the objective; returns the objective screen.
    protected static string StartLevel(int n)
    {
        EngineHost.LoadScene("Menu");
        EngineHost.Frame();
        Constants.Selected_Level = n;
        EngineHost.LoadScene(new SceneSpawnManager().getSceneName(n));
        EngineHost.Frame();
        EngineHost.Frame();
        string objective = Screen();
        Click("Continue");
        return objective;
    }

    // Back from a level list: the mode screen with Back, then the main menu without it.
    protected static void BackFromTheLevelList()
    {
        Open("Back");
        Assert.Contains("Episode1 [button]", Screen());
        Assert.DoesNotContain("LevelsTitle", Screen());
        Assert.DoesNotContain("Play [button]", Screen());
        Open("Back");
        Assert.Contains("Play [button]", Screen());
        Assert.DoesNotContain("Episode1", Screen());
        Assert.DoesNotContain("Back", Screen());
    }

    // Runs the start with the given commands as its input; returns its output.
    protected static string RunStart(string commands)
    {
        TextReader oldIn = Console.In;
        TextWriter oldOut = Console.Out;
        StringWriter output = new StringWriter();
        try
        {
            Console.SetIn(new StringReader(commands));
            Console.SetOut(output);
            Assert.Equal(0, Program.Main(new string[0]));
        }
        finally
        {
            Console.SetIn(oldIn);
            Console.SetOut(oldOut);
        }
        return output.ToString();
    }

    protected static Transform Player { get { return GameObject.FindWithTag(Constants.TANK3D_TAG_PLAYER).transform; } }

    // What the game writes to the console (the stand-ins' log) while act runs.
    protected static string Log(Action act)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try { act(); }
        finally { Console.SetOut(console); }
        return log.ToString();
    }
}
