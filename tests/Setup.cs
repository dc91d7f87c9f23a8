using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

// The engine stand-in and the game's stores are one static world: tests run one at a time, in the
// same order every run.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("ByName", "Tests")]

public class ByName : ITestCollectionOrderer
{
    public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections)
    {
        return collections.OrderBy(c => c.DisplayName, StringComparer.Ordinal);
    }
}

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
        UnityEngine.Random.seed = 1;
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

    // The example's drag command, over 10 frames, straight up by the given pixels from a point of the 2D UI.
    protected static void DragUp(Vector2 world, float pixels)
    {
        var from = Program.ScreenPoint(world);
        Program.Command("drag " + from.x + " " + from.y + " " + from.x + " " + (from.y + pixels) + " 10");
    }
}
