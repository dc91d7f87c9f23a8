using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void StartLoadsFirstMenuAndThePackageCheckQuits()
    {
        var loads = new System.Collections.Generic.List<string>();
        EngineHost.onSceneLoaded += loads.Add;
        EngineHost.LoadScene(Scenes.First);
        EngineHost.Frames(Program.StartFrames);
        EngineHost.onSceneLoaded -= loads.Add;

        Assert.Contains("firstMenu", loads);
        Assert.True(EngineHost.quitRequested);
    }
}
