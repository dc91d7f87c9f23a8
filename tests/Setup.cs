using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Setup
{
    public static readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N") + ".json");

    [ModuleInitializer]
    internal static void Init()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", PrefsFile);
        Scenes.Register();
    }
}

public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        EngineHost.Reset();
        // The achievement bar of an earlier test's scene is gone; each scene brings its own.
        AchievementData.delegateAchievementFinished = null;
    }

    public void Dispose()
    {
        EngineHost.Reset();
    }

    protected static void Tap(string name)
    {
        Assert.True(Program.Tap(name), "no touchable " + name);
        EngineHost.Frames(Program.SettleFrames);
    }

    protected static void Frames(int n)
    {
        EngineHost.Frames(n);
    }
}
