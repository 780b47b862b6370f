// Base of the tests: each one resets the engine on a fresh, empty data folder. The engine is static, so
// the tests run one at a time (xunit.runner.json).
using System;
using System.IO;
using UnityEngine;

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

    public void Dispose()
    {
        Engine.Reset();
        try { Directory.Delete(DataPath, true); } catch (IOException) { }
    }
}
