using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the engine stand-in afresh, with its own save folder, and the example's scenes.
public abstract class GameTest : IDisposable {
    protected GameTest() {
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N")));
        EngineHost.Reset();
        Scenes.Register();
    }

    public virtual void Dispose() {
        Assert.Empty(EngineHost.Errors);
    }

    protected static void Frames(int n) { Program.Frames(n); }
}
