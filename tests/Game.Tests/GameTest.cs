// Base of the tests: each one resets the engine on a fresh, empty data folder. The engine is static, so
// the tests run one at a time (xunit.runner.json).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public abstract class GameTest : IDisposable
{
    protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Directory.CreateDirectory(DataPath);
        Engine.Reset(DataPath);
    }

    /// <summary>Starts the game as a player would: the host's scene table, "Menu" first.</summary>
    protected void Boot() { GameHost.Boot(DataPath); }

    /// <summary>A restart on the same data folder.</summary>
    protected void Restart() { GameHost.Boot(DataPath); }

    /// <summary>Boots and waits through splash and title to the main menu.</summary>
    protected void BootToMenu()
    {
        Boot();
        GameHost.Wait(8f);
        Assert.Equal(UI.MAINMENU, Main.currentUI);
    }

    protected static MainDirector Main { get { return Singleton<MainDirector>.Instance; } }

    protected static string Screen() { return string.Join("\n", GameHost.ScreenTexts()); }

    /// <summary>The log lines written while the action ran.</summary>
    protected static List<string> Log(Action action)
    {
        var lines = new List<string>();
        Action<string> old = Debug.Sink;
        Debug.Sink = l => { lines.Add(l); old(l); };
        try { action(); } finally { Debug.Sink = old; }
        return lines;
    }

    protected static void AssertNoExceptions()
    {
        Assert.True(Engine.Exceptions.Count == 0, string.Join("\n", Engine.Exceptions.Select(e => e.ToString())));
    }

    public void Dispose()
    {
        Engine.Reset();
        try { Directory.Delete(DataPath, true); } catch (IOException) { }
    }
}
