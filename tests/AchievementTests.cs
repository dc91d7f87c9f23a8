using System.Linq;
using UnityEngine;
using Xunit;

public class AchievementTests : GameTest
{
    [Fact]
    public void Starts()
    {
        EngineHost.LoadScene("achievement");
        Frames(30);
        Assert.Equal("", string.Join("\n", EngineHost.exceptions));
        Assert.Equal("", string.Join("\n", EngineHost.logs.Where(l => l.Contains("rror"))));
    }
}
